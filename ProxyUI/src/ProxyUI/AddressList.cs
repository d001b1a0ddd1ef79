/*
 * A named list of Address entries that can be filled by parsing multi-line text or by copying
 * another list entry by entry.
 */
using System;
using System.Collections.Generic;

namespace ProxyUI
{
    class AddressList : List<Address>
    {
        private string name = "";
        public AddressList()
        {
        }
        public AddressList(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Adds copies made with Address's copy constructor, so later edits to the new list's
        /// entries leave the source entries unchanged.
        /// </summary>
        public void AddCloneRange(IEnumerable<Address> collection)
        {
            foreach (Address addr in collection)
                Add(new Address(addr));
        }
        /// <summary>
        /// The copy gets an empty Name, because only the entries are carried over.
        /// </summary>
        public AddressList Clone()
        {
            AddressList lst = new AddressList();
            lst.AddCloneRange(this);
            return lst;
        }
        public string Name { get { return name; } set { name = value; } }
        public override string ToString()
        {
            return name;
        }

        public static AddressList Parse(string content)
        {
            AddressList result = new AddressList();
            // Splitting on both '\n' and '\r' leaves empty strings between CRLF pairs;
            // Address.Parse returns null for those, and for any malformed line, so they are
            // dropped without error.
            string[] lines = content.Split(new char[] { '\n', '\r' });

            foreach (string r in lines)
            {
                Address addr = Address.Parse(r);
                if (addr != null)
                    result.Add(addr);
            }
            return result;
        }
    }
}
