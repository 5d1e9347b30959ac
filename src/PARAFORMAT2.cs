/*
 * Mirrors the Win32 rich edit paragraph format in sequential layout for marshalling. By the Win32
 * convention, cbSize holds the struct's size and dwMask picks the fields in use.
 */
using System.Runtime.InteropServices;

namespace pelveRio
{
	/// <summary>
	/// 段落の書式（Win32 richedit.h の PARAFORMAT2、188バイト）
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct PARAFORMAT2
	{
		public uint cbSize;
		public uint dwMask;
		public short wNumbering;
		public short wEffects;
		public int dxStartIndent;
		public int dxRightIndent;
		public int dxOffset;
		public short wAlignment;
		public short cTabCount;
		/// <summary>
		/// Marshalled inline as exactly 32 ints, so the array must be allocated with 32 elements
		/// before the struct is sent.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		public int[] rgxTabs;
		public int dySpaceBefore;
		public int dySpaceAfter;
		public int dyLineSpacing;
		public short sStyle;
		public byte bLineSpacingRule;
		public byte bOutlineLevel;
		public short wShadingWeight;
		public short wShadingStyle;
		public short wNumberingStart;
		public short wNumberingStyle;
		public short wNumberingTab;
		public short wBorderSpace;
		public short wBorderWidth;
		public short wBorders;
	}
}
