/*
 * Bit flags where Default is 0 and HideGroupBox is 1, so they combine with bitwise or.
 */
using System;

namespace HomeFinance.Modules
{
	[Flags]
	public enum EModuleSettings
	{
		Default,
		HideGroupBox
	}
}
