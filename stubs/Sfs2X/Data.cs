// A small replacement of the SmartFox client API: SFSObject and SFSArray, which keep each value with its type.
using System.Collections.Generic;

namespace Sfs2X.Entities.Data
{
    public interface ISFSObject
    {
        void PutInt(string key, int value);
        void PutDouble(string key, double value);
        void PutUtfString(string key, string value);
        void PutSFSObject(string key, ISFSObject value);
        void PutSFSArray(string key, ISFSArray value);
        int GetInt(string key);
        double GetDouble(string key);
        string GetUtfString(string key);
        ISFSObject GetSFSObject(string key);
        ISFSArray GetSFSArray(string key);
        bool ContainsKey(string key);
        int Size();
    }

    public interface ISFSArray
    {
        int Size();
        void AddSFSObject(ISFSObject value);
        ISFSObject GetSFSObject(int index);
        void RemoveElementAt(int index);
    }

    // The type a value was stored with.
    internal enum Kind { Int, Double, UtfString, SFSObject, SFSArray }

    internal struct Slot
    {
        public Kind Kind;
        public object Value;
        public Slot(Kind kind, object value) { Kind = kind; Value = value; }

        // Reads the value as the wanted type; a value stored with another type throws.
        public object As(Kind wanted, string where)
        {
            if (Kind != wanted)
                throw new System.InvalidCastException(where + " holds a " + Kind + ", not a " + wanted);
            return Value;
        }

        // Nested objects and arrays are copied too, so the copy shares nothing with the original.
        public Slot Copy()
        {
            if (Kind == Kind.SFSObject && Value != null) return new Slot(Kind, ((SFSObject)Value).DeepCopy());
            if (Kind == Kind.SFSArray && Value != null) return new Slot(Kind, ((SFSArray)Value).DeepCopy());
            return this;
        }
    }

    public class SFSObject : ISFSObject
    {
        private readonly Dictionary<string, Slot> values = new Dictionary<string, Slot>();


        // Put replaces whatever the key held before, whatever its type.
        public void PutInt(string key, int value) { values[key] = new Slot(Kind.Int, value); }
        public void PutDouble(string key, double value) { values[key] = new Slot(Kind.Double, value); }
        public void PutUtfString(string key, string value) { values[key] = new Slot(Kind.UtfString, value); }
        public void PutSFSObject(string key, ISFSObject value) { values[key] = new Slot(Kind.SFSObject, value); }
        public void PutSFSArray(string key, ISFSArray value) { values[key] = new Slot(Kind.SFSArray, value); }

        // Number and bool reads throw when the key is missing; text, object and array reads give null.
        public int GetInt(string key) { return (int)Required(key, Kind.Int); }
        public double GetDouble(string key) { return (double)Required(key, Kind.Double); }
        public string GetUtfString(string key) { return (string)Optional(key, Kind.UtfString); }
        public ISFSObject GetSFSObject(string key) { return (ISFSObject)Optional(key, Kind.SFSObject); }
        public ISFSArray GetSFSArray(string key) { return (ISFSArray)Optional(key, Kind.SFSArray); }

        public bool ContainsKey(string key) { return values.ContainsKey(key); }
        public int Size() { return values.Count; }

        internal SFSObject DeepCopy()
        {
            SFSObject copy = new SFSObject();
            foreach (KeyValuePair<string, Slot> pair in values) copy.values[pair.Key] = pair.Value.Copy();
            return copy;
        }

        private object Required(string key, Kind kind)
        {
            Slot slot;
            if (!values.TryGetValue(key, out slot))
                throw new KeyNotFoundException("SFSObject has no key \"" + key + "\"");
            return slot.As(kind, "key \"" + key + "\"");
        }

        private object Optional(string key, Kind kind)
        {
            Slot slot;
            if (!values.TryGetValue(key, out slot)) return null;
            return slot.As(kind, "key \"" + key + "\"");
        }
    }

    public class SFSArray : ISFSArray
    {
        private readonly List<Slot> items = new List<Slot>();


        public int Size() { return items.Count; }

        public void AddSFSObject(ISFSObject value) { items.Add(new Slot(Kind.SFSObject, value)); }

        // An index out of range throws; a value stored with another type throws.

        // Gives the stored instance itself, so changes made through it stay in the array.
        public ISFSObject GetSFSObject(int index) { return (ISFSObject)At(index, Kind.SFSObject); }

        public void RemoveElementAt(int index) { items.RemoveAt(index); }

        internal SFSArray DeepCopy()
        {
            SFSArray copy = new SFSArray();
            foreach (Slot slot in items) copy.items.Add(slot.Copy());
            return copy;
        }

        private object At(int index, Kind kind)
        {
            return items[index].As(kind, "element " + index);
        }
    }
}
