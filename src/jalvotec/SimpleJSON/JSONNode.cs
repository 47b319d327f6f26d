using System.Collections.Generic;

namespace jalvotec.SimpleJSON
{
    /// <summary>
    /// A parsed JSON value. An object keeps its members by key; a string, number or boolean keeps its
    /// text in Value.
    /// </summary>
    public class JSONNode
    {
        private readonly Dictionary<string, JSONNode> members;

        public string Value { get; private set; }

        internal JSONNode(string value)
        {
            Value = value;
        }

        internal JSONNode(Dictionary<string, JSONNode> members) : this("")
        {
            this.members = members;
        }

        /// <summary>
        /// A missing key, a key whose value is JSON null, or any key of a node that is not an object
        /// gives null.
        /// </summary>
        public JSONNode this[string key]
        {
            get
            {
                JSONNode node = null;
                if (members != null)
                {
                    members.TryGetValue(key, out node);
                }
                return node;
            }
        }
    }
}
