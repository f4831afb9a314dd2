/*
 * Data shapes of the tool, kept in the session's JSON: targets found on listing pages, the leads
 * gathered from them, log lines and grid column widths. GetDetailAsync turns each LeadTarget into
 * a Lead by copying the properties with matching names.
 */
using System;

namespace Obsalin.Shared.Models.BaanKaideeCom
{
    /// <summary>An ad found on a listing page, to be opened later for its seller.</summary>
    public class LeadTarget
    {
        public LeadTarget(string extId, string name, string url, string toolCode, string search)
        {
            ExtId = extId;
            Name = name;
            Url = url;
            ToolCode = toolCode;
            Search = search;
        }

        public string ExtId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// GetDetailAsync removes targets by this URL.
        /// </summary>
        public string Url { get; set; }
        public string ToolCode { get; set; }
        public string Search { get; set; }
    }

    /// <summary>A seller gathered from a target's page.</summary>
    public class Lead
    {
        /// <summary>
        /// The key checked for duplicates; a lead without one isn't kept.
        /// </summary>
        public string ExtId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string Search { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Website { get; set; }
        public string Photo { get; set; }
        public string Category { get; set; }
        /// <summary>
        /// The closing wait polls until no lead has a value below 2.
        /// </summary>
        public int Progres { get; set; }
    }

    public class Log
    {
        public DateTime Time { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }
    }

    /// <summary>One ad as read off a listing page.</summary>
    public class DataList
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string Location { get; set; }
    }

    /// <summary>The results grid's columns, each with its width.</summary>
    public class TabResult
    {
        /// <summary>
        /// Each property names both a grid column and a Lead property; its value is that column's
        /// width.
        /// </summary>
        public int Name { get; set; }
        public int Phone { get; set; }
        public int City { get; set; }
        public int Address { get; set; }
        public int Country { get; set; }
        public int Website { get; set; }
        public int Search { get; set; }
    }
}
