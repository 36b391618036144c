/*
 * An exception carrying the index of the sequence entry it concerns.
 */
using System;

namespace OpenProtocolTester.Exceptions
{
    public class EntryException : Exception
    {
        public int EntryIndex { get; internal set; }

        public EntryException(int index, string message)
            : base(message)
        {
            EntryIndex = index;
        }
    }
}
