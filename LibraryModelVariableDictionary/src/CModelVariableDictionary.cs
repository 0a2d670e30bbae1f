/*
 * Maps string keys to CModelVariable objects through the Dictionary view of DictionaryBase, which
 * stores entries in its inner hashtable.
 */
namespace LibraryModelVariableDictionary {
    using System.Collections;
    using LibraryModelVariable;

    /// <summary>
    /// CModelVariableDictionary 的概述。
    /// </summary>
    public class CModelVariableDictionary : System.Collections.DictionaryBase {
        public CModelVariableDictionary() {
        }

        ~CModelVariableDictionary() {
        }

        public void Add(string key, CModelVariable variable) {
            // A duplicate or null key throws; the indexer setter replaces instead.
            Dictionary.Add(key, variable);
        }

        public void Remove(string key) {
            Dictionary.Remove(key);
        }

        public bool Contains(string key) {
            return Dictionary.Contains(key);
        }

        public CModelVariable this[string key] {
            // A missing key gives null, and casting null succeeds.
            get { return (CModelVariable)Dictionary[key]; }
            set { Dictionary[key] = value; }
        }
    }
}
