namespace RALVONO.Staff.Shared {
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class StringResource {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResource() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RALVONO.Staff.Shared.StringResource", typeof(StringResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string _ {
            get {
                return ResourceManager.GetString("_", resourceCulture);
            }
        }
        
        internal static string APS1 {
            get {
                return ResourceManager.GetString("APS1", resourceCulture);
            }
        }
        
        internal static string DE1 {
            get {
                return ResourceManager.GetString("DE1", resourceCulture);
            }
        }
        
        internal static string DE10 {
            get {
                return ResourceManager.GetString("DE10", resourceCulture);
            }
        }
        
        internal static string DE11 {
            get {
                return ResourceManager.GetString("DE11", resourceCulture);
            }
        }
        
        internal static string DE2 {
            get {
                return ResourceManager.GetString("DE2", resourceCulture);
            }
        }
        
        internal static string DE3 {
            get {
                return ResourceManager.GetString("DE3", resourceCulture);
            }
        }
        
        internal static string DE4 {
            get {
                return ResourceManager.GetString("DE4", resourceCulture);
            }
        }
        
        internal static string DE5 {
            get {
                return ResourceManager.GetString("DE5", resourceCulture);
            }
        }
        
        internal static string DE6 {
            get {
                return ResourceManager.GetString("DE6", resourceCulture);
            }
        }
        
        internal static string DE7 {
            get {
                return ResourceManager.GetString("DE7", resourceCulture);
            }
        }
        
        internal static string DE8 {
            get {
                return ResourceManager.GetString("DE8", resourceCulture);
            }
        }
        
        internal static string DE9 {
            get {
                return ResourceManager.GetString("DE9", resourceCulture);
            }
        }
        
        internal static string REP1 {
            get {
                return ResourceManager.GetString("REP1", resourceCulture);
            }
        }
        
        internal static string REP10 {
            get {
                return ResourceManager.GetString("REP10", resourceCulture);
            }
        }
        
        internal static string REP100 {
            get {
                return ResourceManager.GetString("REP100", resourceCulture);
            }
        }
        
        internal static string REP101 {
            get {
                return ResourceManager.GetString("REP101", resourceCulture);
            }
        }
        
        internal static string REP102 {
            get {
                return ResourceManager.GetString("REP102", resourceCulture);
            }
        }
        
        internal static string REP103 {
            get {
                return ResourceManager.GetString("REP103", resourceCulture);
            }
        }
        
        internal static string REP104 {
            get {
                return ResourceManager.GetString("REP104", resourceCulture);
            }
        }
        
        internal static string REP105 {
            get {
                return ResourceManager.GetString("REP105", resourceCulture);
            }
        }
        
        internal static string REP106 {
            get {
                return ResourceManager.GetString("REP106", resourceCulture);
            }
        }
        
        internal static string REP107 {
            get {
                return ResourceManager.GetString("REP107", resourceCulture);
            }
        }
        
        internal static string REP108 {
            get {
                return ResourceManager.GetString("REP108", resourceCulture);
            }
        }
        
        internal static string REP109 {
            get {
                return ResourceManager.GetString("REP109", resourceCulture);
            }
        }
        
        internal static string REP11 {
            get {
                return ResourceManager.GetString("REP11", resourceCulture);
            }
        }
        
        internal static string REP110 {
            get {
                return ResourceManager.GetString("REP110", resourceCulture);
            }
        }
        
        internal static string REP111 {
            get {
                return ResourceManager.GetString("REP111", resourceCulture);
            }
        }
        
        internal static string REP112 {
            get {
                return ResourceManager.GetString("REP112", resourceCulture);
            }
        }
        
        internal static string REP113 {
            get {
                return ResourceManager.GetString("REP113", resourceCulture);
            }
        }
        
        internal static string REP114 {
            get {
                return ResourceManager.GetString("REP114", resourceCulture);
            }
        }
        
        internal static string REP115 {
            get {
                return ResourceManager.GetString("REP115", resourceCulture);
            }
        }
        
        internal static string REP116 {
            get {
                return ResourceManager.GetString("REP116", resourceCulture);
            }
        }
        
        internal static string REP117 {
            get {
                return ResourceManager.GetString("REP117", resourceCulture);
            }
        }
        
        internal static string REP118 {
            get {
                return ResourceManager.GetString("REP118", resourceCulture);
            }
        }
        
        internal static string REP119 {
            get {
                return ResourceManager.GetString("REP119", resourceCulture);
            }
        }
        
        internal static string REP12 {
            get {
                return ResourceManager.GetString("REP12", resourceCulture);
            }
        }
        
        internal static string REP120 {
            get {
                return ResourceManager.GetString("REP120", resourceCulture);
            }
        }
        
        internal static string REP13 {
            get {
                return ResourceManager.GetString("REP13", resourceCulture);
            }
        }
        
        internal static string REP14 {
            get {
                return ResourceManager.GetString("REP14", resourceCulture);
            }
        }
        
        internal static string REP15 {
            get {
                return ResourceManager.GetString("REP15", resourceCulture);
            }
        }
        
        internal static string REP16 {
            get {
                return ResourceManager.GetString("REP16", resourceCulture);
            }
        }
        
        internal static string REP17 {
            get {
                return ResourceManager.GetString("REP17", resourceCulture);
            }
        }
        
        internal static string REP18 {
            get {
                return ResourceManager.GetString("REP18", resourceCulture);
            }
        }
        
        internal static string REP19 {
            get {
                return ResourceManager.GetString("REP19", resourceCulture);
            }
        }
        
        internal static string REP2 {
            get {
                return ResourceManager.GetString("REP2", resourceCulture);
            }
        }
        
        internal static string REP20 {
            get {
                return ResourceManager.GetString("REP20", resourceCulture);
            }
        }
        
        internal static string REP21 {
            get {
                return ResourceManager.GetString("REP21", resourceCulture);
            }
        }
        
        internal static string REP22 {
            get {
                return ResourceManager.GetString("REP22", resourceCulture);
            }
        }
        
        internal static string REP23 {
            get {
                return ResourceManager.GetString("REP23", resourceCulture);
            }
        }
        
        internal static string REP24 {
            get {
                return ResourceManager.GetString("REP24", resourceCulture);
            }
        }
        
        internal static string REP25 {
            get {
                return ResourceManager.GetString("REP25", resourceCulture);
            }
        }
        
        internal static string REP26 {
            get {
                return ResourceManager.GetString("REP26", resourceCulture);
            }
        }
        
        internal static string REP27 {
            get {
                return ResourceManager.GetString("REP27", resourceCulture);
            }
        }
        
        internal static string REP28 {
            get {
                return ResourceManager.GetString("REP28", resourceCulture);
            }
        }
        
        internal static string REP29 {
            get {
                return ResourceManager.GetString("REP29", resourceCulture);
            }
        }
        
        internal static string REP3 {
            get {
                return ResourceManager.GetString("REP3", resourceCulture);
            }
        }
        
        internal static string REP30 {
            get {
                return ResourceManager.GetString("REP30", resourceCulture);
            }
        }
        
        internal static string REP31 {
            get {
                return ResourceManager.GetString("REP31", resourceCulture);
            }
        }
        
        internal static string REP32 {
            get {
                return ResourceManager.GetString("REP32", resourceCulture);
            }
        }
        
        internal static string REP33 {
            get {
                return ResourceManager.GetString("REP33", resourceCulture);
            }
        }
        
        internal static string REP34 {
            get {
                return ResourceManager.GetString("REP34", resourceCulture);
            }
        }
        
        internal static string REP35 {
            get {
                return ResourceManager.GetString("REP35", resourceCulture);
            }
        }
        
        internal static string REP36 {
            get {
                return ResourceManager.GetString("REP36", resourceCulture);
            }
        }
        
        internal static string REP37 {
            get {
                return ResourceManager.GetString("REP37", resourceCulture);
            }
        }
        
        internal static string REP38 {
            get {
                return ResourceManager.GetString("REP38", resourceCulture);
            }
        }
        
        internal static string REP39 {
            get {
                return ResourceManager.GetString("REP39", resourceCulture);
            }
        }
        
        internal static string REP4 {
            get {
                return ResourceManager.GetString("REP4", resourceCulture);
            }
        }
        
        internal static string REP40 {
            get {
                return ResourceManager.GetString("REP40", resourceCulture);
            }
        }
        
        internal static string REP41 {
            get {
                return ResourceManager.GetString("REP41", resourceCulture);
            }
        }
        
        internal static string REP42 {
            get {
                return ResourceManager.GetString("REP42", resourceCulture);
            }
        }
        
        internal static string REP43 {
            get {
                return ResourceManager.GetString("REP43", resourceCulture);
            }
        }
        
        internal static string REP44 {
            get {
                return ResourceManager.GetString("REP44", resourceCulture);
            }
        }
        
        internal static string REP45 {
            get {
                return ResourceManager.GetString("REP45", resourceCulture);
            }
        }
        
        internal static string REP46 {
            get {
                return ResourceManager.GetString("REP46", resourceCulture);
            }
        }
        
        internal static string REP47 {
            get {
                return ResourceManager.GetString("REP47", resourceCulture);
            }
        }
        
        internal static string REP48 {
            get {
                return ResourceManager.GetString("REP48", resourceCulture);
            }
        }
        
        internal static string REP49 {
            get {
                return ResourceManager.GetString("REP49", resourceCulture);
            }
        }
        
        internal static string REP5 {
            get {
                return ResourceManager.GetString("REP5", resourceCulture);
            }
        }
        
        internal static string REP50 {
            get {
                return ResourceManager.GetString("REP50", resourceCulture);
            }
        }
        
        internal static string REP51 {
            get {
                return ResourceManager.GetString("REP51", resourceCulture);
            }
        }
        
        internal static string REP52 {
            get {
                return ResourceManager.GetString("REP52", resourceCulture);
            }
        }
        
        internal static string REP53 {
            get {
                return ResourceManager.GetString("REP53", resourceCulture);
            }
        }
        
        internal static string REP54 {
            get {
                return ResourceManager.GetString("REP54", resourceCulture);
            }
        }
        
        internal static string REP55 {
            get {
                return ResourceManager.GetString("REP55", resourceCulture);
            }
        }
        
        internal static string REP56 {
            get {
                return ResourceManager.GetString("REP56", resourceCulture);
            }
        }
        
        internal static string REP57 {
            get {
                return ResourceManager.GetString("REP57", resourceCulture);
            }
        }
        
        internal static string REP58 {
            get {
                return ResourceManager.GetString("REP58", resourceCulture);
            }
        }
        
        internal static string REP59 {
            get {
                return ResourceManager.GetString("REP59", resourceCulture);
            }
        }
        
        internal static string REP6 {
            get {
                return ResourceManager.GetString("REP6", resourceCulture);
            }
        }
        
        internal static string REP60 {
            get {
                return ResourceManager.GetString("REP60", resourceCulture);
            }
        }
        
        internal static string REP61 {
            get {
                return ResourceManager.GetString("REP61", resourceCulture);
            }
        }
        
        internal static string REP62 {
            get {
                return ResourceManager.GetString("REP62", resourceCulture);
            }
        }
        
        internal static string REP63 {
            get {
                return ResourceManager.GetString("REP63", resourceCulture);
            }
        }
        
        internal static string REP64 {
            get {
                return ResourceManager.GetString("REP64", resourceCulture);
            }
        }
        
        internal static string REP65 {
            get {
                return ResourceManager.GetString("REP65", resourceCulture);
            }
        }
        
        internal static string REP66 {
            get {
                return ResourceManager.GetString("REP66", resourceCulture);
            }
        }
        
        internal static string REP67 {
            get {
                return ResourceManager.GetString("REP67", resourceCulture);
            }
        }
        
        internal static string REP68 {
            get {
                return ResourceManager.GetString("REP68", resourceCulture);
            }
        }
        
        internal static string REP69 {
            get {
                return ResourceManager.GetString("REP69", resourceCulture);
            }
        }
        
        internal static string REP7 {
            get {
                return ResourceManager.GetString("REP7", resourceCulture);
            }
        }
        
        internal static string REP70 {
            get {
                return ResourceManager.GetString("REP70", resourceCulture);
            }
        }
        
        internal static string REP71 {
            get {
                return ResourceManager.GetString("REP71", resourceCulture);
            }
        }
        
        internal static string REP72 {
            get {
                return ResourceManager.GetString("REP72", resourceCulture);
            }
        }
        
        internal static string REP73 {
            get {
                return ResourceManager.GetString("REP73", resourceCulture);
            }
        }
        
        internal static string REP74 {
            get {
                return ResourceManager.GetString("REP74", resourceCulture);
            }
        }
        
        internal static string REP75 {
            get {
                return ResourceManager.GetString("REP75", resourceCulture);
            }
        }
        
        internal static string REP76 {
            get {
                return ResourceManager.GetString("REP76", resourceCulture);
            }
        }
        
        internal static string REP77 {
            get {
                return ResourceManager.GetString("REP77", resourceCulture);
            }
        }
        
        internal static string REP78 {
            get {
                return ResourceManager.GetString("REP78", resourceCulture);
            }
        }
        
        internal static string REP79 {
            get {
                return ResourceManager.GetString("REP79", resourceCulture);
            }
        }
        
        internal static string REP8 {
            get {
                return ResourceManager.GetString("REP8", resourceCulture);
            }
        }
        
        internal static string REP80 {
            get {
                return ResourceManager.GetString("REP80", resourceCulture);
            }
        }
        
        internal static string REP81 {
            get {
                return ResourceManager.GetString("REP81", resourceCulture);
            }
        }
        
        internal static string REP82 {
            get {
                return ResourceManager.GetString("REP82", resourceCulture);
            }
        }
        
        internal static string REP83 {
            get {
                return ResourceManager.GetString("REP83", resourceCulture);
            }
        }
        
        internal static string REP84 {
            get {
                return ResourceManager.GetString("REP84", resourceCulture);
            }
        }
        
        internal static string REP85 {
            get {
                return ResourceManager.GetString("REP85", resourceCulture);
            }
        }
        
        internal static string REP86 {
            get {
                return ResourceManager.GetString("REP86", resourceCulture);
            }
        }
        
        internal static string REP87 {
            get {
                return ResourceManager.GetString("REP87", resourceCulture);
            }
        }
        
        internal static string REP88 {
            get {
                return ResourceManager.GetString("REP88", resourceCulture);
            }
        }
        
        internal static string REP89 {
            get {
                return ResourceManager.GetString("REP89", resourceCulture);
            }
        }
        
        internal static string REP9 {
            get {
                return ResourceManager.GetString("REP9", resourceCulture);
            }
        }
        
        internal static string REP90 {
            get {
                return ResourceManager.GetString("REP90", resourceCulture);
            }
        }
        
        internal static string REP91 {
            get {
                return ResourceManager.GetString("REP91", resourceCulture);
            }
        }
        
        internal static string REP92 {
            get {
                return ResourceManager.GetString("REP92", resourceCulture);
            }
        }
        
        internal static string REP93 {
            get {
                return ResourceManager.GetString("REP93", resourceCulture);
            }
        }
        
        internal static string REP94 {
            get {
                return ResourceManager.GetString("REP94", resourceCulture);
            }
        }
        
        internal static string REP95 {
            get {
                return ResourceManager.GetString("REP95", resourceCulture);
            }
        }
        
        internal static string REP96 {
            get {
                return ResourceManager.GetString("REP96", resourceCulture);
            }
        }
        
        internal static string REP97 {
            get {
                return ResourceManager.GetString("REP97", resourceCulture);
            }
        }
        
        internal static string REP98 {
            get {
                return ResourceManager.GetString("REP98", resourceCulture);
            }
        }
        
        internal static string REP99 {
            get {
                return ResourceManager.GetString("REP99", resourceCulture);
            }
        }
        
        internal static string SC1 {
            get {
                return ResourceManager.GetString("SC1", resourceCulture);
            }
        }
        
        internal static string SC10 {
            get {
                return ResourceManager.GetString("SC10", resourceCulture);
            }
        }
        
        internal static string SC11 {
            get {
                return ResourceManager.GetString("SC11", resourceCulture);
            }
        }
        
        internal static string SC12 {
            get {
                return ResourceManager.GetString("SC12", resourceCulture);
            }
        }
        
        internal static string SC13 {
            get {
                return ResourceManager.GetString("SC13", resourceCulture);
            }
        }
        
        internal static string SC14 {
            get {
                return ResourceManager.GetString("SC14", resourceCulture);
            }
        }
        
        internal static string SC15 {
            get {
                return ResourceManager.GetString("SC15", resourceCulture);
            }
        }
        
        internal static string SC16 {
            get {
                return ResourceManager.GetString("SC16", resourceCulture);
            }
        }
        
        internal static string SC17 {
            get {
                return ResourceManager.GetString("SC17", resourceCulture);
            }
        }
        
        internal static string SC2 {
            get {
                return ResourceManager.GetString("SC2", resourceCulture);
            }
        }
        
        internal static string SC3 {
            get {
                return ResourceManager.GetString("SC3", resourceCulture);
            }
        }
        
        internal static string SC4 {
            get {
                return ResourceManager.GetString("SC4", resourceCulture);
            }
        }
        
        internal static string SC5 {
            get {
                return ResourceManager.GetString("SC5", resourceCulture);
            }
        }
        
        internal static string SC6 {
            get {
                return ResourceManager.GetString("SC6", resourceCulture);
            }
        }
        
        internal static string SC7 {
            get {
                return ResourceManager.GetString("SC7", resourceCulture);
            }
        }
        
        internal static string SC8 {
            get {
                return ResourceManager.GetString("SC8", resourceCulture);
            }
        }
        
        internal static string SC9 {
            get {
                return ResourceManager.GetString("SC9", resourceCulture);
            }
        }
        
        internal static string SP1 {
            get {
                return ResourceManager.GetString("SP1", resourceCulture);
            }
        }
        
        internal static string SP2 {
            get {
                return ResourceManager.GetString("SP2", resourceCulture);
            }
        }
        
        internal static string SP3 {
            get {
                return ResourceManager.GetString("SP3", resourceCulture);
            }
        }
        
        internal static string SP4 {
            get {
                return ResourceManager.GetString("SP4", resourceCulture);
            }
        }
        
        internal static string SP5 {
            get {
                return ResourceManager.GetString("SP5", resourceCulture);
            }
        }
    }
    
    public static class Strings
    {
        public static string Get(string sID, string sUnused)
        {
            return StringResource.ResourceManager.GetString(sID); 
        }

        public static Dictionary<string, string> GetStringsWithPattern(string sKeyPattern, System.Globalization.CultureInfo infoSource, System.Globalization.CultureInfo infoTarget)
        {
            Dictionary<string, string> stringsMatching = new Dictionary<string, string>();

            if (infoSource.Equals(infoTarget)) // sanity check; this never normally happens
                return stringsMatching;

            System.Resources.ResourceSet resourceset = StringResource.ResourceManager.GetResourceSet(infoSource, false, true);
            if (resourceset != null)  // incomplete localization does not have all strings
            {
                System.Collections.IDictionaryEnumerator idictionaryenumeratorInput = resourceset.GetEnumerator();

                System.Resources.ResourceSet resourceset2 = StringResource.ResourceManager.GetResourceSet(infoTarget, true, true);

                while (idictionaryenumeratorInput.MoveNext())
                {
                    if (idictionaryenumeratorInput.Key is string && System.Text.RegularExpressions.Regex.IsMatch(idictionaryenumeratorInput.Key.ToString(), sKeyPattern))
                    {
                        string s = resourceset2.GetString(idictionaryenumeratorInput.Key.ToString()); 
                        if (s != null) // likewise, incomplete localization does not have all strings
                        {
                            stringsMatching[RALVONO.Staff.Shared.CStringUtils.StripEndChars(idictionaryenumeratorInput.Value.ToString())] = RALVONO.Staff.Shared.CStringUtils.StripEndChars(s);
                        }
                    }
                }
            }

            return stringsMatching;
        }

        public static void Test()
        {
        }
    }
}
