/*
 * Stores and queries two SQLite tables through Dapper: threatContent, which holds content strings
 * with a source and an action, and whiteList, which holds trusted content strings. Each method
 * opens its own connection from the "Default" connection string. Most methods catch query errors,
 * show them in a message box, and return an empty or zero result instead of throwing. createTable
 * builds the tables that the other methods read and write. The lookup and delete methods take an
 * ArrayList of possibly quoted strings, which contentValues unquotes before they are bound as an
 * IN list. findThreatMail reduces the matched actions to the strongest one, and findLastModifyDate
 * reports the newest createdAt across both tables.
 */
using System;
using Dapper;
using System.Windows.Forms;
using System.Configuration;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Phish_COP
{
    class SqlLiteConnection
    {
        /// <summary>
        /// Reads every threatContent row; any failure, including a missing connection string, is
        /// shown in a message box and yields an empty list.
        /// </summary>
        public static List<ThreatContent> loadContent()
        {
            try
            {
                string conString = LoadConnection();
                using (IDbConnection connection = new SQLiteConnection(conString))
                {
                    IEnumerable<ThreatContent> output = connection.Query<ThreatContent>("select * from threatContent", new DynamicParameters());
                    if (output != null)
                    {
                        return output.ToList<ThreatContent>();
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("loadContent catch : "+e);
              
            }
            return new List<ThreatContent>();
        }

        /// <summary>
        /// Synchronized takes a lock on the SqlLiteConnection type, so this check-then-insert
        /// cannot interleave with deleteContent(ArrayList), the other synchronized method, within
        /// one process.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void SaveThreatContent(ThreatContent threatContent)
        {
            // LoadConnection sits outside the try, so a missing connection string throws to the
            // caller instead of reaching the message box.
            string conString = LoadConnection();



            using (IDbConnection connection = new SQLiteConnection(conString))
            {
                try
                {
                    dynamic result = connection.Query<ThreatContent>("select * from  threatContent  where content = @content", new { content = threatContent.content });

                    // Dapper's default buffered Query yields a list, so Count resolves at run time
                    // through dynamic; when the content already exists, the stored row, action
                    // included, is left unchanged.
                    if (result.Count == 0)
                    {
                        // if not exist then insert
                        connection.Execute("insert into threatContent (content,createdAt,source,action) VALUES (@content,@createdAt, @source,@action)", threatContent);
                    }



                }
                catch (Exception e)
                {
                    // The error is shown and swallowed, so the caller cannot tell whether the row
                    // was saved.
                    MessageBox.Show("SaveThreatContent catch : " + e);
                }
            }



        }

        /// <summary>
        /// Inserts a trusted entry unless the whitelist holds it already; failures are shown, not
        /// thrown.
        /// </summary>
        public static void SaveWhiteListContent(WhiteList whiteListContent)
        {
            // LoadConnection is outside the try here as well, so configuration errors reach the
            // caller.
            string conString = LoadConnection();



            using (IDbConnection connection = new SQLiteConnection(conString))
            {
                try
                {
                    // Checks for an existing row first, because content is UNIQUE.
                    dynamic result = connection.Query<WhiteList>("select * from  whiteList  where content = @content", new { content = whiteListContent.content });

                    if (result.Count == 0)
                    {
                        // if not exist then insert
                        connection.Execute("insert into whiteList (content,createdAt) VALUES (@content,@createdAt)", whiteListContent);
                    }
                }

                           
                catch (Exception e)
                {
                    MessageBox.Show("SaveWhiteListContent catch : " + e);
                }
            }



        }

        /// <summary>
        /// Removes every row whose source is 'IOCs' and returns the number of rows removed.
        /// </summary>
        public static int deleteContent()
        {
            // Only rows whose source is 'IOCs' are matched, so other rows stay, such as the
            // 'outlook' placeholder that findLastModifyDate writes.
            string conString = LoadConnection();
            int rowsAffected = 0;

            using (IDbConnection connection = new SQLiteConnection(conString))
            {
                try
                {
                    // Execute returns the number of rows that the DELETE removed.
                    dynamic result = connection.Execute("delete  from  threatContent  where source='IOCs'", new DynamicParameters());

                    if (result != null)
                    {
                        rowsAffected = result;
                        return rowsAffected;
                    }
                }
                catch (Exception e)
                {
                    // After the message is shown, control falls through to return 0.
                    MessageBox.Show("deleteContent : " + e);
                }

            }
            return rowsAffected;
        }

        /// <summary>
        /// Turns each item into text and, when the text is wrapped in single quotes, strips them
        /// and collapses doubled quotes: 'it''s' becomes it's, while abc or a lone ' passes through
        /// unchanged. The values are then bound as parameters, so they need no SQL quoting.
        /// </summary>
        private static List<string> contentValues(System.Collections.ArrayList content)
        {
            List<string> values = new List<string>();
            foreach (object item in content)
            {
                // InvariantCulture keeps numbers formatted the same whatever the user's locale.
                string v = Convert.ToString(item, CultureInfo.InvariantCulture);
                if (v.Length >= 2 && v[0] == '\'' && v[v.Length - 1] == '\'')
                {
                    v = v.Substring(1, v.Length - 2).Replace("''", "'");
                }
                values.Add(v);
            }
            return values;
        }

        /// <summary>
        /// Returns the number of rows removed, or 0 on failure.
        /// </summary>
        public static int deleteWhiteListContent(System.Collections.ArrayList content)
        {
            // Removes whitelist rows whose content equals any of the unquoted values; Dapper
            // expands @c into one parameter per list item.
            string conString = LoadConnection();
            int rowsAffected = 0;
            List<string> c = contentValues(content);

            using (IDbConnection connection = new SQLiteConnection(conString))
            {
                try
                {
                    dynamic result = connection.Execute("delete  from  whiteList  where content in @c", new { c = c });

                    if (result != null)
                    {
                        rowsAffected = result;
                        return rowsAffected;
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("deleteWhiteListContent catch : " + e);
                }

            }
            return rowsAffected;
        }


        /// <summary>
        /// This method shares the type lock with SaveThreatContent, so threat-content inserts and
        /// these deletions from different threads run one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static int deleteContent(System.Collections.ArrayList content)
        {
            string conString = LoadConnection();
            int rowsAffected = 0;
            List<string> c = contentValues(content);

            using (IDbConnection connection = new SQLiteConnection(conString))
            {
                try
                {
                    dynamic result = connection.Execute("delete  from  threatContent  where content in @c", new { c = c });

                    if (result != null)
                    {
                        rowsAffected = result;
                        return rowsAffected;
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("deleteContent catch : " + e);
                }

            }
            return rowsAffected;
        }

        /// <summary>
        /// Finds the distinct actions of the threat rows matching the given contents and reduces
        /// them to one, with DELETE ranked above SPAM and SPAM above LABEL. It returns an empty
        /// string when nothing matches, when only other action values match, or when the query
        /// fails.
        /// </summary>
        public static String findThreatMail(System.Collections.ArrayList content)
        {
            string conString = LoadConnection();
            List<string> c = contentValues(content);
            string action = "";

            using (IDbConnection connection = new SQLiteConnection(conString))
            {
                try
                {
                    IEnumerable<string>  results = connection.Query<string>("select distinct(action) as c from  threatContent  where content in @c", new { c = c });
                    if (results != null)
                    {
                        // Row order does not matter: LABEL then SPAM ends as SPAM. SPAM then LABEL
                        // skips the LABEL branch and keeps SPAM. A DELETE ends the loop at once.
                        foreach(var r in results)
                        {
                            if (r.Equals("DELETE"))
                            {
                                action = "DELETE";
                                break;
                            }
                            else if (r.Equals("SPAM"))
                            {
                                action = "SPAM";
                            } else if (r.Equals("LABEL") && (!action.Equals("SPAM") && !action.Equals("DELETE")))
                            {
                                action = "LABEL";
                            }

                            
                        }
                        return action; 

                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("findThreatMail(ArrayList content) : " + e);
                }

            }
            return action;
        }

        public static String findLastModifyDate()
        {
            // All three strings start at the 1970 default, so an empty table or a failed query
            // leaves that default in place.
            DateTime def = new DateTime(1970, 1, 1, 0, 0, 0);
            String defaultDate = def.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
            String whiteListLastModifyDate = def.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
            String threatContentLastModifyDate = def.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
            DateTime threatContentDate;
            DateTime whiteListDate;
            try
            {
                string conString = LoadConnection();
                using (IDbConnection connection = new SQLiteConnection(conString))
                {
                    // MM/dd/yyyy HH:mm text is ordered as yyyy, MM/dd, HH:mm, so the newest row comes
                    // first across years too.
                    WhiteList lastWhiteList = connection.Query<WhiteList>("select * from whiteList order by substr(createdAt,7,4)||substr(createdAt,1,5)||substr(createdAt,11) desc limit 1").FirstOrDefault<WhiteList>();
              
                    if (lastWhiteList != null)
                    {
                        whiteListLastModifyDate = lastWhiteList.createdAt;
                    }
                    else
                    {
                        // An empty table gets a placeholder row carrying the default date, so
                        // later calls find a row and return its date instead of inserting again.
                        String ghost = "xxxxx";
                        connection.Execute("insert into whiteList (content,createdAt) VALUES ('" + ghost + "','" + defaultDate + "')");
                    }

                    ThreatContent lastThreatContent = connection.Query<ThreatContent>("select * from threatContent order by substr(createdAt,7,4)||substr(createdAt,1,5)||substr(createdAt,11) desc limit 1").FirstOrDefault<ThreatContent>();
                    if (lastThreatContent != null)
                    {
                        threatContentLastModifyDate = lastThreatContent.createdAt;
                    }
                    else
                    {
                        String ghost = "xxxxx";
                        // The placeholder fills the NOT NULL source and action columns with
                        // 'outlook' and 'LABEL'. The parameterless deleteContent therefore keeps
                        // it, because that method matches only 'IOCs'.
                        connection.Execute("insert into threatContent (content,createdAt,source,action) VALUES ('" + ghost + "','" + defaultDate + "','outlook','LABEL')");
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("findLastModifyDate catch : " + e);
            }

            // en-US parses the stored MM/dd/yyyy HH:mm text month first. Text that does not parse
            // throws here, outside the try, to the caller.
            CultureInfo provider = new CultureInfo("en-US");

             threatContentDate = Convert.ToDateTime(threatContentLastModifyDate, provider);
             whiteListDate = Convert.ToDateTime(whiteListLastModifyDate, provider);
            // Math.Max on the ticks picks the later of the two tables; a result earlier than the
            // 1970 default is replaced by the default below.
            DateTime lastModifyDate = new DateTime(Math.Max(threatContentDate.Ticks,whiteListDate.Ticks));
            if (DateTime.Compare(lastModifyDate, def) >= 0)
            {
                return lastModifyDate.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
            } else
            {
                return def.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
            }


        }

      

        /// <summary>
        /// Reads the named connection string from the application configuration; an absent name
        /// makes the indexer return null, so reading ConnectionString throws
        /// NullReferenceException.
        /// </summary>
        public static string LoadConnection(string id = "Default")
        {
            return ConfigurationManager.ConnectionStrings[id].ConnectionString;
        }


        /// <summary>
        /// Creates each table that does not exist yet; if creation fails, the table is dropped and
        /// recreated, losing its rows.
        /// </summary>
        public static void createTable()
        {
             string conString = LoadConnection();
            using (IDbConnection connection = new SQLiteConnection(conString))
            {
                try
                {
                    // Each table is created in its own try, so a failure on whiteList does not
                    // stop threatContent from being created.
                    connection.Execute(" CREATE TABLE IF NOT EXISTS `whiteList` (`id`	INTEGER PRIMARY KEY AUTOINCREMENT,`content`	TEXT NOT NULL UNIQUE,`createdAt`TEXT NOT NULL); ");
                }
                catch (Exception)
                {
                    // The drop and recreate run outside any handler, so an error here propagates
                    // to the caller.
                    connection.Execute("drop table whiteList ");
                    connection.Execute(" CREATE TABLE `whiteList` (`id`	INTEGER PRIMARY KEY AUTOINCREMENT,`content`	TEXT NOT NULL UNIQUE,`createdAt`TEXT NOT NULL); ");
                }
                try
                {
                    connection.Execute(" CREATE TABLE IF NOT EXISTS `threatContent` (`id`	INTEGER PRIMARY KEY AUTOINCREMENT,`content`	TEXT NOT NULL UNIQUE,`source`TEXT NOT NULL,`createdAt`TEXT NOT NULL,`action` TEXT NOT NULL); ");
                }
                catch (Exception)
                {
                    connection.Execute("drop table threatContent ");
                    connection.Execute(" CREATE TABLE `threatContent` (`id`	INTEGER PRIMARY KEY AUTOINCREMENT,`content`	TEXT NOT NULL UNIQUE,`source`TEXT NOT NULL,`createdAt`TEXT NOT NULL,`action` TEXT NOT NULL); ");
                }
            }
             

        
        }
    }
}
