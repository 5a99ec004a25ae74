/*
 * Gives each State constant a separate bit, from 1 up to 512, so several states can be OR-ed
 * together and tested with a mask.
 */
using System.Collections.Generic;

class State
{

	internal const int Start = 1;
	internal const int Slash = 2;
	internal const int SlashEven = 4;
	internal const int U0 = 8;
	internal const int U1 = 16;
	internal const int U2 = 32;
	internal const int U3 = 64;
	internal const int Queue = 128;
	internal const int EOF = 256;
	internal const int Peek = 512;
}
