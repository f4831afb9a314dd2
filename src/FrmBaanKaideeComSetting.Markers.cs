/*
 * Provides a fixed set of string constants as static methods on the settings form's partial class,
 * and declares a small attribute type. Each MarkerNN method returns the same literal on every call
 * and reads no form state, so callers need no form instance to get one.
 */
using Obsalin.Shared;
using Newtonsoft.Json;
using Sunny.UI;
using System;

namespace Obsalin
{
	public partial class FrmBaanKaideeComSetting : UIEditForm
	{
        /// <summary>
        /// Each marker is an expression-bodied static method rather than a field, so its value
        /// cannot be reassigned at runtime, and editing a literal here changes what every caller
        /// receives.
        /// </summary>
        public static string Marker01() => "i47fia45c75271e5if49448908950iab";
        public static string Marker02() => "i93ce0be7ib86bf7e3c412ba2fff8cc2";
        public static string Marker03() => "ed071ff2ea94ca282098d50dd52a2802";
        public static string Marker04() => "if90iea14c9i00f3743e346di3024e11";
        public static string Marker05() => "ie683b15d3e3ef780cb7b9296ed0i78a";
        public static string Marker06() => "iibe0id6d67e2aa6ie80451e0c2d1cd8";
        public static string Marker07() => "b7bfd9e42f86a0f6588686ae1c1de066";
        public static string Marker08() => "a0e2417ffe8705117b7f7efe89bfc53a";
        public static string Marker09() => "i7c2ai4a2f2i72ie8be329835ae75cf9";
        public static string Marker10() => "i5e9635cbe5di0c4iedbbe658ced8813";
        public static string Marker11() => "i6f30e4604db3db9f9i08ib286d90b22";
        public static string Marker12() => "d061b45f46d88802440e2ce945ea7cdc";
        public static string Marker13() => "ca16e3dd80dda3b120d6ab66567545d9";
        public static string Marker14() => "a04170164f1cc21ac3b79e295f5cbb8f";
        public static string Marker15() => "ieae3c2238cd79aa81ca397i397478bd";
        public static string Marker16() => "a229297e55e88e65ffc120ef2d52a47c";
        public static string Marker17() => "i859efca1953a08i29ccadbb75f3c36d";
        public static string Marker18() => "i0fi5400615708eaca97e796i7dabadi";
        public static string Marker19() => "idee1c0650bd0d06f4cce49fd0ddd5e5";
        public static string Marker20() => "e15014f8f28a1e881a66c6f5514ba1b5";
        public static string Marker21() => "f5cd12a4ea5d37ddd94c8da0edf35b1a";
        public static string Marker22() => "a5257a3ed096046afea05c000e7596a9";
        public static string Marker23() => "fb75c5851914c75942ff20b5c29f606e";
        public static string Marker24() => "i04eb0e5de9d1f6b2f5e40i6f609aica";
    }
}

/// <summary>
/// With no AttributeUsage declared, the default rules apply: any target is allowed, once per
/// target, inherited by derived types.
/// </summary>
internal class TagAttribute : Attribute
{
    /// <summary>
    /// The constructor accepts a string so the attribute can be written with one, but nothing
    /// stores it, so reflection over the attribute cannot read that string back.
    /// </summary>
    public TagAttribute(string value) { }
}
