/*
 * Holds one threatContent row, with properties named after its columns so Dapper can map query
 * results and insert parameters by name.
 */
namespace Phish_COP
{
    public class ThreatContent
    {
        public string id { get;  }
        public string content { get; set; }
        public string createdAt { get; set; }
        public string source { get; set; }
        public string action { get; set; }
        public ThreatContent(string content, string createdAt, string source,string action)
        {
            this.action = action;
            this.source = source;
            this.content = content;
            this.createdAt = createdAt;
        }
        /// <summary>
        /// This overload leaves action null, yet the table declares action NOT NULL, so action must
        /// be set before the object is saved.
        /// </summary>
        public ThreatContent(string content, string createdAt, string source)
        {
            this.source = source;
            this.content = content;
            this.createdAt = createdAt;
        }
        /// <summary>
        /// Lets Dapper create instances when reading rows.
        /// </summary>
        public ThreatContent() { }
    }
}
