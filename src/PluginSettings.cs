/*
 * Gives typed read and write access to host options stored under OptionsPrefix plus the name, at
 * the UserLevel scope, backed by a process-wide cache of strings keyed by the unprefixed name.
 * Each getter returns a cached entry first. On a miss it reads the host, parses the text, falls
 * back to the supplied default when the read or the parse fails, and caches that result. The cache
 * holds the parsed value's ToString, so a given name must always be read through the same typed
 * getter, or the Convert call on the cached text can throw. Changing OptionsPrefix or UserLevel
 * does not clear the cache.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DotNetPluginCommon
{
    public class PluginSettings
    {
        public static string OptionsPrefix = "";

        public static bool UserLevel = true;

        static private Dictionary<string, string> _OptionValuesCache;

        static PluginSettings()
        {
            PluginSettings._OptionValuesCache = new Dictionary<string, string>();
        }

        protected static void UpdateOptionValue(string OptionName, object OptionValue)
        {
            string prevOptionValue;
            
            // Removing the entry first lets the following Add succeed when the name is already
            // cached.
            if (_OptionValuesCache.TryGetValue(OptionName, out prevOptionValue))
            {
                _OptionValuesCache.Remove(OptionName);
            }

            // The cache and the host both receive OptionValue.ToString(); true becomes "True",
            // which Convert.ToBoolean accepts on the next read.
            prevOptionValue = OptionValue.ToString();
            _OptionValuesCache.Add(OptionName, prevOptionValue);
            LanlafenAPI.UpdateOptionValue(OptionsPrefix + OptionName, prevOptionValue, UserLevel);
        }

        protected static bool GetBooleanOptionValue(string OptionName)
        {
            return GetBooleanOptionValue(OptionName, false);
        }

        protected static bool GetBooleanOptionValue(string OptionName, bool DefaultValue)
        {
            string val;
            if (_OptionValuesCache.TryGetValue(OptionName, out val))
            {
                return Convert.ToBoolean(val);
            }

            StringBuilder sb = new StringBuilder(256);

            if (LanlafenAPI.GetOptionValue(OptionsPrefix + OptionName, UserLevel, sb))
            {
                val = sb.ToString();
                bool output;
                // A stored value that does not parse, such as "yes", yields DefaultValue, and that
                // default, not the stored text, is what gets cached.
                if (!Boolean.TryParse(val, out output))
                {
                    output = DefaultValue;
                }
                _OptionValuesCache.Add(OptionName, output.ToString());
                return output;
            }

            // A failed host read also caches the default, so the host is not asked about this name
            // again until UpdateOptionValue replaces the entry.
            _OptionValuesCache.Add(OptionName, DefaultValue.ToString());
            return DefaultValue;
        }

        protected static int GetIntegerOptionValue(string OptionName, int DefaultValue)
        {
            string val;
            if (_OptionValuesCache.TryGetValue(OptionName, out val))
            {
                return Convert.ToInt32(val);
            }
            StringBuilder sb = new StringBuilder(256);
            if (LanlafenAPI.GetOptionValue(OptionsPrefix + OptionName, UserLevel, sb))
            {
                val = sb.ToString();
                int output;
                if (!int.TryParse(val, out output))
                {
                    output = DefaultValue;
                }
                _OptionValuesCache.Add(OptionName, output.ToString());
                return output;
            }

            _OptionValuesCache.Add(OptionName, DefaultValue.ToString());
            return DefaultValue;
        }

        protected static string GetStringOptionValue(string OptionName)
        {
            string val;
            if (_OptionValuesCache.TryGetValue(OptionName, out val))
            {
                return val;
            }
            StringBuilder sb = new StringBuilder(256);
            if (LanlafenAPI.GetOptionValue(OptionsPrefix + OptionName, UserLevel, sb))
            {
                val = sb.ToString();
                _OptionValuesCache.Add(OptionName, val);
                return val;
            }

            // A missing option is cached and returned as an empty string, never as null.
            _OptionValuesCache.Add(OptionName, string.Empty);
            return string.Empty;
        }

        protected static string GetUnicodeStringOptionValue(string OptionName)
        {
            string val;
            if (_OptionValuesCache.TryGetValue(OptionName, out val))
            {
                return val;
            }
            // This path never adds to the cache, so each miss reads and decodes from the host
            // again, and it returns null when that fails.
            return LanlafenAPIExtender.UnicodeGetOptionValue(OptionsPrefix + OptionName, UserLevel);
        }

        protected static void UpdateUnicodeOptionValue(string OptionName, object OptionValue)
        {
            string prevOptionValue;
            
            if (_OptionValuesCache.TryGetValue(OptionName, out prevOptionValue))
            {
                // Only the old cache entry is dropped and nothing new is cached, so the next
                // GetUnicodeStringOptionValue reads the newly encoded value back from the host.
                _OptionValuesCache.Remove(OptionName);
            }

            LanlafenAPIExtender.UnicodeUpdateOptionValue(OptionsPrefix + OptionName, OptionValue.ToString(), UserLevel);
        }

        protected static decimal GetDecimalOptionValue(string OptionName, decimal DefaultValue)
        {
            string val;
            if (_OptionValuesCache.TryGetValue(OptionName, out val))
            {
                return Convert.ToDecimal(val);
            }
            StringBuilder sb = new StringBuilder(256);
            if (LanlafenAPI.GetOptionValue(OptionsPrefix + OptionName, UserLevel, sb))
            {
                val = sb.ToString();
                decimal output;
                // decimal.TryParse, ToString and Convert.ToDecimal all use the current culture, so
                // the cached text round-trips only while that culture stays the same.
                if (!decimal.TryParse(val, out output))
                {
                    output = DefaultValue;
                }
                _OptionValuesCache.Add(OptionName, output.ToString());
                return output;
            }

            _OptionValuesCache.Add(OptionName, DefaultValue.ToString());
            return DefaultValue;
        }
    }
}
