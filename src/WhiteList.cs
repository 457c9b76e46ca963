/*
 * Holds one whiteList row, with property names matching the columns so Dapper maps them by name.
 */
namespace Phish_COP
{
    class WhiteList
    {
        public string id { get; }
        public string content { get; set; }
        public string createdAt { get; set; }

        public WhiteList(string content,  string createdAt)
        {
            this.content = content;
            this.createdAt = createdAt;
        }
        public WhiteList() { }
    }
}
