/*
 * Describes one lookup field as a sequentially laid-out struct for interop, so reordering its
 * fields changes the native layout it matches.
 */
using System;
using System.Runtime.InteropServices;

namespace DotNetPluginCommon
{
    public struct TSLLookupFieldInfo
    {
        public DbFarType DbFarType;

        public int FieldSize;

        /// <summary>
        /// ByValTStr embeds a fixed inline buffer of this many characters, including the
        /// terminating null, so longer strings are truncated.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public String Name;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public String Caption;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public String Value;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String ShowSql;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String LookUpSql;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String ReverseSql;

        /// <summary>
        /// UnmanagedType.Bool marshals as a four-byte integer, not one byte.
        /// </summary>
        [MarshalAs(UnmanagedType.Bool)]
        public Boolean IsPrimary;

        [MarshalAs(UnmanagedType.Bool)]
        public Boolean IsLookUp;

        public TSLLookupScope LookupScope;

        public int DecimalCount;
    }
}
