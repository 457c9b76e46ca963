/*
 * Holds small shared helpers: two process-wide static values, a random 32-letter string maker, and
 * functions that add or strip entries in a category string separated by ", ". LinkItem pulls link
 * targets out of HTML with HtmlAgilityPack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http.Headers;
using HtmlAgilityPack;
using System.Data.SQLite;
using Dapper;

namespace Phish_COP
{
    /// <summary>
    /// These are static properties, so one scan flag and one report string are shared by all code
    /// in the process.
    /// </summary>
    public static class MyStaticValues
    {
        public static bool scan { get; set; }
        public static string report { get; set; }
    }
    class Helper
    {
        public static string Random()
        {
            StringBuilder builder = new StringBuilder();
            Random random = new Random();

            char ch;
            for (int i = 0; i < 32; i++)
            {
                // 65 plus a value in [0, 26) floors to 65 through 90, the codes of A to Z, so the
                // lowercased result is 32 letters from a to z.
                ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
                builder.Append(ch);
            }

            return builder.ToString().ToLower();
        }
        public static string removeLabel(string categories, string label)
        {
            string newCategories = "";
            if (String.IsNullOrEmpty(categories))
            {
                return newCategories;
            }
            else if (!categories.Contains("THREAT"))
            {
                return categories;
            }
            else
            {
                // Only the first entry holding "THREAT" is found, and the match is by substring,
                // so in "NOTHREAT, Red" the cut starts mid-entry and leaves "NO, Red".
                int start = categories.IndexOf("THREAT");
                int end = categories.IndexOf(",", start);
                if (end == -1)
                {
                    end = categories.Length;
                }

                // Replace drops every copy of that entry text; the split then drops the separators
                // left empty, e.g. "THREAT, Red" gives "Red".
                newCategories = categories.Replace(categories.Substring(start, end - start), "");
                // In "Red, THREAT, Blue" the removal leaves "Red, , Blue", which splits into Red
                // and Blue and rejoins as "Red, Blue".
                newCategories = String.Join(", ", newCategories.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries));
                if (newCategories == null)
                {
                    newCategories = "";
                }

                return newCategories;
            }
        }

        /// <summary>
        /// Appends the label after ", " unless categories already contains it. The check is by
        /// substring, so "Red" is not added to "Reddish".
        /// </summary>
        public static string addLabel(string categories, string label)
        {
            string addedLabel = "";

            if (String.IsNullOrEmpty(categories))
            {
                addedLabel = label;
            }
            else if (!categories.Contains(label))
            {
                addedLabel = categories + ", " + label;
            }
            else
            {
                addedLabel = categories;
            }

            return addedLabel;
        }
    }
    public class LinkItem
    {
        /// <summary>
        /// Returns all anchor href values first, then all image src values, each in document order
        /// and with duplicates kept.
        /// </summary>
        public List<String> Find(String html)
        {
            List<String> listLinks = new List<string>();

            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(html);
            // SelectNodes gives null rather than an empty collection when nothing matches, so the
            // check comes before the loop.
            if (doc.DocumentNode.SelectNodes("//a[@href]") != null)
            {
                foreach (HtmlNode link in doc.DocumentNode.SelectNodes("//a[@href]"))
                {
                    String href = link.Attributes["href"].Value;
                    var pos1 = href.IndexOf('"');
                    // When a double quote appears after the first character, only the text from
                    // the first quote to the next one, or to the end, is kept. A quote at index 0
                    // is left in place.
                    if (pos1 > 0)
                    {
                        var pos2 = href.IndexOf('"', pos1 + 1);
                        if (pos2 > 0)
                            href = href.Substring(pos1 + 1, pos2 - pos1 - 1);
                        else
                            href = href.Substring(pos1 + 1);
                    }

                    // Values that contain a single quote are skipped.
                    if (!href.Contains("'"))
                    {
                        listLinks.Add(href);
                    }
                }
            }
            if (doc.DocumentNode.SelectNodes("//img[@src]") != null)
            {
                foreach (HtmlNode link in doc.DocumentNode.SelectNodes("//img[@src]"))
                {
                    String href = link.Attributes["src"].Value;

                    // Applies the same quote trimming and single-quote filter as for anchors.
                    var pos1 = href.IndexOf('"');
                    if (pos1 > 0)
                    {
                        var pos2 = href.IndexOf('"', pos1 + 1);
                        if (pos2 > 0)
                            href = href.Substring(pos1 + 1, pos2 - pos1 - 1);
                        else
                            href = href.Substring(pos1 + 1);
                    }

                    if (!href.Contains("'"))
                    {
                        listLinks.Add(href);
                    }
                }
            }

            return listLinks;
        }
    }

    /// <summary>
    /// Adds nothing to the generic list of ThreatContent and only gives that list type its own
    /// name.
    /// </summary>
    class List : System.Collections.Generic.List<ThreatContent>
    {
    }

}
