/*
 * Declares a delegate type for handlers that receive one string of text.
 */
using System;

namespace MileNex.Utils
{
    public delegate void StringReadEventHandler(string text);
}
