using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    public class Account
    {
    }

    public static class App
    {
        /// <summary>The open forms whose texts follow the language.</summary>
        public static List<Form> TranslateForms { get; } = new List<Form>();

        public static void Debug(string message, string caller) => Trace.WriteLine($"{caller}: {message}");
    }

    public class BaseConfig<T> where T : new()
    {
        public static T Current { get; } = new T();
    }

    /// <summary>The texts that the windows show.</summary>
    public class CT : BaseConfig<CT>
    {
        public string Options { get; set; } = "Options";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        public string IsSaveOnlyHasPhone { get; set; } = "Save only leads with a phone";
        public string Interval { get; set; } = "Interval";
        public string GetList { get; set; } = "Get list";
        public string NextPage { get; set; } = "Next page";
        public string GetDetail { get; set; } = "Get detail";
        public string Seconds { get; set; } = "seconds";
        public string FilterBlockedUrls { get; set; } = "Blocked URLs, separated by ;";
        public string ResetDefault { get; set; } = "Reset default";
        public string PhoneInitial { get; set; } = "phone initials to keep, separated by commas; empty keeps all)";
        public string LinkNextPageNotFound { get; set; } = "Link to the next page not found";
        public string LimitResults { get; set; } = "Target limit reached";
        public string DetailDataNotFound { get; set; } = "Detail data not found";
        public string LinkToUserNotFound { get; set; } = "Link to the seller not found";
        public string DuplicateData { get; set; } = "Duplicate data";
        public string Completed { get; set; } = "%Time% has finished";
    }

    public static class StringHelper
    {
        public static string Right(string text, int length) => text.Length <= length ? text : text.Substring(text.Length - length);

        public static string Left(string text, int length) => text.Length <= length ? text : text.Substring(0, length);

        /// <summary>The text between the first start and the end after it; empty where either is missing.</summary>
        public static string GetBetween(string text, string start, string end)
        {
            int from = text.IndexOf(start, StringComparison.Ordinal);
            int to = from < 0 ? -1 : text.IndexOf(end, from + start.Length, StringComparison.Ordinal);
            return to < 0 ? "" : text.Substring(from + start.Length, to - from - start.Length);
        }

        /// <summary>
        /// Writes the phone's digits after the prefix that the format names ("phone=+66&amp;"), or gives the
        /// phone as it is for a format that names none. Gives "" for a phone whose local form ("0...") starts
        /// with none of the comma-separated initials, where initials are given.
        /// </summary>
        public static string FormatPhone(string phone, string format, string initials)
        {
            string digits = new string(phone.Where(char.IsDigit).ToArray());
            string number = digits.StartsWith("66") ? digits.Substring(2) : digits.TrimStart('0');
            if (!string.IsNullOrEmpty(initials) && !initials.Split(',', '，').Any(i => ("0" + number).StartsWith(i.Trim())))
                return "";
            string prefix = GetBetween(format, "phone=", "&");
            return prefix == "" ? phone : prefix + number;
        }
    }

    public class RandomGenerator
    {
        private static readonly Random Random = new Random();

        /// <summary>A whole number from min to max, both included.</summary>
        public int RandomNumber(int min, int max) => Random.Next(min, max + 1);
    }
}
