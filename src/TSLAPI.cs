/*
 * Declares sequential, ANSI-marshaled structures that describe form fields and controls, and
 * imports two cdecl functions from the host library that show an edit-record dialog and a browser
 * dialog built from arrays of those structures. Each string member is a fixed inline character
 * buffer preceded by an int size member, so the managed declarations must match the native layout
 * field by field. Callers fill TSLFieldInfo and TSLControlInfo arrays and pass them, each beside
 * an int size argument, to DoEditRec or DoBrowser, which return a bool.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace DotNetPluginCommon
{
    /// <summary>
    /// Structure for controls info
    /// </summary>
    /// <remarks>
    /// New members are added to the end of structure.
    /// </remarks>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TSLControlInfo
    {
        /// <summary>
        /// Sequential layout makes declaration order the memory order, so inserting, removing or
        /// retyping a member shifts every later offset the native side reads.
        /// </summary>
        public int X;
        public int Y;
        public int Width;
        public int Height;
        public int MaxLength;
        public int ControlId;
        public int LookupFieldId;

        public int ControlTypeSize;
        /// <summary>
        /// ByValTStr embeds a buffer of SizeConst one-byte ANSI characters directly in the struct,
        /// and longer strings are truncated to leave room for the terminator. Here 128 + 256 + 512
        /// + 4 × 4096 makes 17,280 inline bytes per control.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string ControlType;

        public int ParentTableSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string ParentTable;
        public int LookupFieldSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string LookupField;

        public int HelpTextSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
        public string HelpText;

        public int LabelTextSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
        public string LabelText;
        public int RadioTextSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
        public string RadioText;
        public int CheckTextSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
        public string CheckText;
        /// <summary>
        /// With default marshaling, each bool member takes four bytes as a Win32 BOOL, not one
        /// byte.
        /// </summary>
        public bool TopAlignment;
        public bool PartActive;
        public bool HasSuggestive;
        public bool Resizable;
        public bool Collocatable;
        public bool Enabled;
        public bool Necessary;
        public int OrientationDirection;
        public bool WordWrap;
        public bool DropDownWidthAuto;
        public bool AddButtonVisible;
        public bool EditButtonVisible;
        public bool DelButtonVisible;
        public bool ComboSelect;
        public bool DateSelectorVisible;
        public bool ButtonOnlyVisible;
        public bool MultiSelect;
        /// <summary>
        /// StringAlignment is an int-based enum, so it marshals as a four-byte integer in the
        /// layout.
        /// </summary>
        public StringAlignment TextAlignment;
        public int DropDownWidth;
        public int DropDownHeight;
        public int DateVariableColor;
        public int DateVariableColorDef;
        public int DateVariableDefaultColor;
        public bool Filterable;
        public bool PartCheck;
    }

    /// <summary>
    /// Structure for fields info
    /// </summary>
    /// <remarks>
    /// New members are added to the end of structure.
    /// </remarks>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TSLFieldInfo
    {
        public int ControlId;
        public int Width;
        public int Height;
        public int MaxLength;
        public bool Key;
        public bool Show;
        public bool ReadOnly;
        public bool AutoComplete;
        public bool NotNull;
        public bool Password;
        public bool BoolQueryUse;
        public int SetOption;
        public int Type;
        public int DefaultValue;
        public int OrderIndex;
        public int OrderDirect;
        public StringAlignment Align;

        /// <summary>
        /// The string buffers in this struct total 512 + 128 + 128 + 256 + 256 + 512 + 512 + 512 +
        /// 8192 + 80 = 11,088 bytes, and every array element carries all of it.
        /// </summary>
        public int DefaultValueSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string sDefaultValue;

        public int FieldTypeSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string FieldType;

        public int FieldNameSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string FieldName;

        public int TableNameSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string TableName;
        public int LookupFieldSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string LookupField;

        public int CTextSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string CText;

        /// <summary>Builder caption</summary>
        public int BCaptionSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string BCaption;
        /// <summary>Part caption</summary>
        public int PCaptionSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string PCaption;

        public int ControlTypesConfigurationSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8192)]
        public string ControlTypesConfiguration;
        /// <summary>Current selected control index</summary>
        public int SelectedControlIndexSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string SelectedControlIndex;

        public int NavCaption;

        public int NavCaptionDbid;
    }

    public class TSLAPI
    {
        #region INTEROPERABLE DIALOGS IMPORTED METHODS
        /// <summary>
        /// Size is System.Drawing.Size, two ints passed by value. TSLFieldInfo and TSLControlInfo
        /// hold strings and bools, so they are not blittable, and by default such arrays are
        /// marshaled In only. Any changes the native code makes to the elements are therefore not
        /// copied back to the managed arrays.
        /// </summary>
        [DllImport(LanlafenAPI.LanlafenAPIDll, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DoEditRec([MarshalAs(UnmanagedType.LPStr)] string DialogCaption,
                Size Size,
                [MarshalAs(UnmanagedType.LPStr)] string TableName,
                bool AutoSave,
                int FieldInfoSize,
                [MarshalAs(UnmanagedType.LPArray)] TSLFieldInfo[] FieldsInfo,
                int ControlsInfoSize,
                [MarshalAs(UnmanagedType.LPArray)] TSLControlInfo[] ControlsInfo,
                bool NewRecord,
                bool bResizable,
                bool bMaximizeBox,
                bool bMinimizeBox);

        /// <summary>
        /// Each array goes next to a separate int argument that the caller supplies. The two struct
        /// arrays are marshaled In only, as in DoEditRec, so the caller's copies do not reflect
        /// native changes.
        /// </summary>
        [DllImport(LanlafenAPI.LanlafenAPIDll, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DoBrowser(int nSysId,
                int nFormId,
                [MarshalAs(UnmanagedType.LPStr)] string DialogCaption,
                Size Size,
                [MarshalAs(UnmanagedType.LPStr)] string szQueryName,
                int nColWidthSize,
                [MarshalAs(UnmanagedType.LPArray)] int[] pColWidth,
                int nParamCount,
                [MarshalAs(UnmanagedType.LPArray)] TSLFieldInfo[] lpParamsInfo,
                int nControlsInfoSize,
                [MarshalAs(UnmanagedType.LPArray)] TSLControlInfo[] pControlsInfo,
                int nHiddenCount,
                int nUniqueIndex,
                int nUniqueIndex2,
                int nUniqueIndex3,
                int nUniqueIndex4,
                int nPageSize);
        #endregion
    }
}
