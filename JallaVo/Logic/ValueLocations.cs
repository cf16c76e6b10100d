/*
 * Storage-location flags; All sets the fifteen low bits (0x7FFF).
 */
using System;

namespace JallaVo.Logic
{
	[Flags]
	public enum ValueLocations
	{
		None = 0x0000,
		Global = 0x0001,
		Local = 0x0002,
		Instance = 0x0004,
		All = 0x7FFF,
	}
}
