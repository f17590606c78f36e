// Stand-in for the maker's DynamicArrayNamespace.DynamicArrayElement: a live reference to one position of a DynamicArray.
using System;

namespace DynamicArrayNamespace
{
    /// <summary>
    /// Reads and writes its position in the owner record when used, not when created, so an
    /// element made with -1 appends only once it is assigned. After that assignment it keeps the
    /// position it wrote to.
    /// </summary>
    public class DynamicArrayElement
    {
        private readonly DynamicArray _owner;
        private int[] _position;

        public DynamicArrayElement(DynamicArray owner, params int[] position)
        {
            _owner = owner;
            _position = (int[])position.Clone();
        }

        /// <summary>Get: the text at the position ("" when missing). Set: replaces it, padding with marks.</summary>
        public string StringValue
        {
            get => _owner.Extract(_position);
            set
            {
                int last = _position.Length - 1;
                if (_position[last] == -1)
                {
                    int[] parent = new int[last];
                    Array.Copy(_position, parent, last);
                    _position[last] = new DynamicArrayElement(_owner, parent).count + 1;
                }
                _owner.Replace(value, _position);
            }
        }

        /// <summary>DCOUNT of the next level inside this element: 0 for "", else marks + 1.</summary>
        public int count => _position.Length >= DynamicArray.Marks.Length ? (StringValue == "" ? 0 : 1)
            : DynamicArray.Parts(StringValue, _position.Length).Count;

        /// <summary>
        /// Looks for the value among the elements of the next level and gives its 1-based
        /// position. The scan is exact and takes the first hit whatever the order ("AL", "AR", ...)
        /// is, because callers pass unsorted lists. When it is missing, pos is one past the end.
        /// </summary>
        public bool Locate(string value, out int pos, string order = "")
        {
            var parts = DynamicArray.Parts(StringValue, Math.Min(_position.Length, DynamicArray.Marks.Length - 1));
            pos = parts.IndexOf(value ?? "") + 1;
            if (pos > 0) return true;
            pos = parts.Count + 1;
            return false;
        }

        /// <summary>Removes this element and its mark from the record.</summary>
        public void Del() => _owner.Delete(_position);

        public static implicit operator string(DynamicArrayElement element) => element?.StringValue;

        public override string ToString() => StringValue;
    }
}
