// Stand-in for the maker's HIPAAUtilities.Print.RecordPrintedEventArgs: the record a form has just drawn.
using System;
using DynamicArrayNamespace;

namespace HIPAAUtilities.Print
{
    public class RecordPrintedEventArgs : EventArgs
    {
        public RecordPrintedEventArgs(DynamicArray record)
        {
            Record = record;
        }

        public DynamicArray Record { get; }
    }
}
