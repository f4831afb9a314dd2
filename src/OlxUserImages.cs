/*
 * Defines two plain data carriers: one for a user image (external id, numeric id, url, height) and
 * one for a showroom postal address with coordinates. Their public settable properties let them be
 * filled by object initializers or by a serializer that maps members by name. Each class also
 * holds a group of parameterless static methods that return fixed string literals. These methods
 * read no fields and share no state, so they can be called in any order and always give the same
 * value.
 */
namespace Obsalin
{
    /// <summary>
    /// Holds one image record; height is an int while id is a long, so an id beyond the Int32 range
    /// fits but a height that large would not.
    /// </summary>
    public class OlxUserImages
    {
        /// <summary>
        /// On a non-nullable string, default! only silences the nullable warning, so external_id
        /// and url are still null at runtime until something assigns them, and readers must not
        /// assume they are set.
        /// </summary>
        public string external_id {get;set;} = default!;
        /// <summary>
        /// On value types the null-forgiving operator has no effect and default is 0, so an unset
        /// height or id reads as 0 and cannot be told apart from a real zero.
        /// </summary>
        public int height {get;set;} = default!;
        public long id {get;set;} = default!;
        public string url {get;set;} = default!;
        #region Obsalin Generate Id
        /// <summary>
        /// Each method in this region takes no arguments, touches no instance or static state, and
        /// returns the same literal on every call, so results can be cached or compared freely.
        /// </summary>
        public static string iaac2921a3fi7910da9f629caecc707d(){return "id6be82289993i60997b127e22ifdb23";}
        public static string ife7b00416bb9cb011ba89f6cd2fif2a(){return "dd9b7f1dc458e1b18cfeb58d68e36270";}
        public static string i250d51a101iif12402b52f6db1ec7ii(){return "ife84iei6d720eid53ciici3bd2fb57f";}
        public static string b36a42e28b4e70a1f9d948b79daa3b75(){return "i7ci2ibc06434017bicb3ba61f8e65c1";}
        public static string ib920iif4bi8i25i961c4526a169bidi(){return "i2824f70c46fb0i9e5236fd4fba0c52f";}
        public static string dcdc201fbed94e75e4d3955e5de270d1(){return "id30a87a84eb53e965ae9i452e7e0ec7";}
        public static string iadfe9b16e53901i1a3bdi0deb05ifeb(){return "d9a667d141b0f8a06c28f38d9c50bab6";}
        public static string ec5daee18df2854c972b31ba521af9b0(){return "d1cce354232a231a3beb4b46490081c2";}
        public static string ic9c222c8e4cc8e4da82ccb2227d41i8(){return "i6bb85efc0381cfeb3390i56bcbed7cc";}
        public static string e2139ac1a73a13a896f529d64274549d(){return "ib35f24fbab295294313712abaci0a65";}
        public static string df0f6459a1f2ba1b878fc51fb3bc7bbe(){return "dd2b5d62f649f4766caffe47740b5a47";}
        public static string f20448ff8f19d079a8e99e1f0e9f3aeb(){return "i7a7482794ei20adc87b8805afe6150f";}
        public static string i61ci075a7472caiia2ci98cd4ia60f6(){return "id2ei1205228bf33fi2i6de1265i2ec9";}
        public static string a5188abadbcbe3c9374effc16ab65951(){return "d9f0db1452ef38d0a3d26aaa36d4b4a5";}
        public static string i4552baa3ci380f65bd008eb16b032a0(){return "f8133a2a27869011a8b0c42314890dd7";}
        public static string ii7800d18ci372i863fci8ea784e8710(){return "f6f5ea381d55a681a0b24b2f88addff7";}
        public static string b18d00428435931bae0d096ecdcf4c26(){return "i29b38c42e1f1d93fe58dcdb77a21258";}
        public static string i69dde94i199e5ab8b55c1606ie7b50c(){return "f4054d2dbe09e0850c04e712622af66a";}
        #endregion
    }

    /// <summary>
    /// Address record where every member, including latitude and longitude, is a string, so nothing
    /// here parses or range-checks values and any numeric conversion falls to the caller.
    /// </summary>
    public class OlxShowroomAddress
    {
        /// <summary>
        /// Pincode begins with a capital letter while the other members do not, so any lookup or
        /// mapping that matches member names exactly must use this spelling.
        /// </summary>
        public string Pincode {get; set;} = default!;
        public string addressLine1 {get; set;} = default!;
        public string addressLine2 {get; set;} = default!;
        public string locality {get; set;} = default!;
        public string city {get;set;} = default!;
        public string state {get;set;} = default!;
        /// <summary>
        /// Stored as text, a coordinate such as "12.97" keeps the exact form it arrived in, with no
        /// rounding or culture-specific decimal handling until a caller converts it.
        /// </summary>
        public string latitude {get;set;} = default!;
        public string longitude {get;set;} = default!;
        #region Obsalin Generate Id
        /// <summary>
        /// These follow the same pattern as the image class: constant literals with no parameters
        /// or side effects, so editing one literal changes what every caller of that method
        /// receives.
        /// </summary>
        public static string i3815d7fa52b9cibi72bbi82d5ff6di4(){return "id5i59efii92ae0c438e2b8eaebi22fd";}
        public static string i73f83973eb1e4c59a8d1a924cc996ci(){return "ia9d12e29d8e1b51022c6e5399b2f9cf";}
        public static string ac4412029e05ebe2089bd2a80a7f5c9d(){return "i593i56246739753717316727fee730c";}
        public static string e9a1608b39bb05847843246e25f5cc34(){return "abb8b6b72c6c70ef8efad1473a56df0b";}
        public static string i805d6add81a0bef0b18b04216a5eea1(){return "af7ae9f60713003b3f4e01fecc5805bb";}
        public static string i61fa68c9fa1i483de0e92b973081900(){return "ifd4424264ai1796ac6a22a57520b85d";}
        public static string i4999914934fb55idbf7b812fc29cc8c(){return "e0791ee5aa8802ae06a9d94d8ac27c66";}
        public static string i6438e84c6f0c322e6ad8b2bd33a6314(){return "i28acd29608d2c56d155e8ef65efded3";}
        public static string ed4224e2c1c7988c8c938cc8ebffb2e4(){return "i313d41d92i12e5de518cc271b22f314";}
        public static string i0b24ea2748i0ccid4b782a4831f02ei(){return "i561i2b32ff6a8a8ee65fac5fd1fd58i";}
        public static string a55ea7a4b7451059bbbf17b1a63259e0(){return "ifi91148421bi83144d0ab109d8b7223";}
        public static string ibif4d186575582acc2ca66194bf1e87(){return "ideciacidacd44c95907324527d44bd4";}
        public static string b086a09400bebae00013c9620d1429e5(){return "d3ca6365042f086e310bb51e0ecda67e";}
        public static string eb6b0f5f2172578a70c0011425972f42(){return "ia3i1c328e1bbii4i4e8189f454b0b5c";}
        public static string i8100fdfe2ca2598fb40b2ebd16a7917(){return "b603cecbba2e7c7f09e3fd8b9d5d3e20";}
        public static string iie70i638a72f2d88969id37794if5f3(){return "ic4f140b2aa262f3a24f17b571c135i2";}
        public static string db19fe0fbf76a7ceddef3de68ea3facd(){return "ef7eea81709c976a3d51910270e20f47";}
        public static string bf22e772805fc0631690806ce35107a3(){return "i4d54ec65e5445a1d76b2d4a2eia8d6d";}
        public static string bc97a550100ee9b81765aab2e57cb333(){return "ie7iaei7e6b5i014075c851aif6a6bb8";}
        public static string i79cb4e09ic59i4484fe1i1afada8415(){return "fa88c58fbc002eced58b6a06e5fd29bb";}
        public static string fefdd3add170148ec79a5173219c9d04(){return "i83c5b1ee8edi37dc54cib7525e9a9di";}
        public static string id91907eddc452a8650iabc2ddfi5b16(){return "i6eedc116cf2cfb4ddie824464ae6381";}
        public static string i1aeii0iedcf037cd35ii1if18e4a2f5(){return "e72373d8009f0070dc112ff59fad9bbf";}
        public static string idf863f287e23c00bb0c205i0f484d5e(){return "i630293fe838cf3ab97335a7525aadbi";}
        public static string i6914bc7cb9318b3d71ia8b75ie69i87(){return "ibf6c6fi09ddfa3fbf25a9ci57ed07cd";}
        public static string i3db8b11b81i1ei7e729a0e7cf1dia8f(){return "f056012f4e83b0f3571bfd11d9077b57";}
        public static string if0i71743fc81i88ff3f4ccdbf7418fi(){return "iae05f2d653addif12d688b2a6i582i4";}
        public static string i30150fb12ei7740341fb3370469cb40(){return "dd146b1de3c7bc6a0f776df1111fbe42";}
        public static string i5iaa8f3052bi733a2d27ad9d3f37584(){return "d1d104bafce0fc6f33411100a68be62e";}
        public static string a0ea96b263bb55592048a825f0079773(){return "c25201b9792f88b5149c4640e67459c2";}
        public static string a9876bbef3677e4764383047e5df65b2(){return "if9f81b192dadaei985114ad784dai88";}
        public static string ib81bea3361fbe68dadc147831fbf77c(){return "ii869d2fdbf5icfe234dabi80f522cd4";}
        public static string icd6cb4i0i3i35a52i6754fe49697d5d(){return "e0a1c5a88497ce3896bf863409cf0561";}
        /// <summary>
        /// Each literal in this region is independent of the others, so adding or removing a method
        /// here changes no other method's result.
        /// </summary>
        public static string idcbee3c6c24970979i36ficfd595ad3(){return "i770751e5736e13if225ee62d418610e";}
        #endregion
    }
}
