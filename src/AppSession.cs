/*
 * Holds one run's settings, progress and collected data as mutable properties that callers read
 * and change as the run advances; the constructor gives every member a usable default, and SetData
 * swaps in new result and log lists while stamping the time.
 */
using System;
using System.Collections.Generic;
using Obsalin.Shared.Models.BaanKaideeCom;

namespace Obsalin
{
    /// <summary>
    /// Class untuk Menyimpan Session Program.
    /// </summary>
    public class AppSession
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string LastProcess { get; set; }
        public string SearchKeyword { get; set; }
        public string Category { get; set; }
        public int TargetLimit { get; set; }
        public bool IsDebug { get; set; }
        public bool IsLoadImage { get; set; }

        public int Page { get; set; }

        public int ScrollKe { get; set; }
        public bool IsProcessing { get; set; }
        public bool IsStopScroll { get; set; }

        public AppSettings Cfg { get; set; }

        public List<LeadTarget> Targets { get; set; }
        public List<Lead> Results { get; set; }
        public List<Log> Logs { get; set; }
        public List<string> ListIds { get; set; }
        public List<string> ListIdsStr { get; set; }

        public int JmlInsert { get; set; }
        public int JmlUpdate { get; set; }
        public int JmlIgnored { get; set; }

        public DateTime LastUpdate { get; set; }
        public AppSession(string code, string name, AppSettings cfg)
        {
            this.Code = code;
            this.Name = name;
            this.LastProcess = "";
            this.SearchKeyword = "";
            this.Category = "";
            // TargetLimit starts at 10, and Page and ScrollKe start at 1, so paging and scrolling
            // count from one, not zero.
            this.TargetLimit = 10;
            this.IsDebug = false;
            this.IsLoadImage = false;
            this.Page = 1;
            this.ScrollKe = 1;
            this.IsProcessing = false;
            this.IsStopScroll = false;
            this.Cfg = cfg;
            // Every list starts empty rather than null, so callers can add or count without a null
            // check.
            this.Targets = new List<LeadTarget>();
            this.Results = new List<Lead>();
            this.Logs = new List<Log>();
            this.ListIds = new List<string>();
            this.ListIdsStr = new List<string>();
            this.JmlInsert = 0; // Jumlah Insert ke Database
            this.JmlUpdate = 0; // Jumlah Update ke Database
            this.JmlIgnored = 0; // Jumlah Ignored ke Database
            // LastUpdate is kept in UTC, so convert it before showing local time.
            this.LastUpdate = DateTime.UtcNow;
        }

        /// <summary>
        /// The caller's list references are stored as they are, not copied, so later changes to
        /// those lists show here too; passing null leaves Results or Logs null.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            this.Results = results;
            this.Logs = logs;
            this.LastUpdate = DateTime.UtcNow;
        }
    }
}
