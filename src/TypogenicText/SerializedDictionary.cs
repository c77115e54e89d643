/*
 * A dictionary kept as two parallel lists so Unity can serialize it: the value at each index
 * belongs to the key at the same index, and every operation finds keys by linear search.
 * GlyphDictionary and KerningDictionary fix its type arguments, and TGlyph holds one glyph's rect,
 * offsets, advance and kerning by preceding character.
 */
using System;
using System.Collections.Generic;

namespace TypogenicText {
	
    [Serializable]
    public class SerializedDictionary<Key, Value> {
            
        // Can only serialize primitives and concrete instances of generic classes
        [UnityEngine.SerializeField] private List<Key> keys = new List<Key>();
        [UnityEngine.SerializeField] private List<Value> values = new List<Value>();

        public int Count {
            get { return keys.Count; }
        }

        /// <summary>
        /// Removing at one index from both lists keeps keys and values paired; an absent key is
        /// ignored.
        /// </summary>
        public void Remove(Key key) {
            if(!keys.Contains(key)) return;
            int index = keys.IndexOf(key);
            keys.RemoveAt(index);
            values.RemoveAt(index);
        }


        public bool TryGetValue(Key key, out Value value) {
            if(keys.Count != values.Count) {
                // This serialized type has changed. Clear it.
                keys.Clear();
                values.Clear();
                value = default(Value);
                return false;
            }
            if(!keys.Contains(key)) {
                value = default(Value);
                return false; 
            }
            
            int index = keys.IndexOf(key);
            value = values[index];
            return true;
        }

        /// <summary>
        /// A missing key returns default, which looks the same as a stored default value.
        /// </summary>
        public Value Get(Key key) {
            if(!keys.Contains(key)) {
                return default(Value);
            }
            int index = keys.IndexOf(key);
            return values[index];
        }
        
        /// <summary>
        /// A new key is appended to both lists; an existing one has its value replaced in place, so
        /// keys stay unique.
        /// </summary>
        public void Set(Key key, Value value) {
            if(!keys.Contains(key)) {
                keys.Add(key);
                values.Add(value);
                return;
            }
            int index = keys.IndexOf(key);
            values[index] = value;
        }

    }

    [Serializable]
    public class GlyphDictionary : SerializedDictionary<int, TGlyph> { }

    [Serializable]
    public class KerningDictionary : SerializedDictionary<int, float> { }


    [Serializable]
    public class TGlyph {

        public UnityEngine.Rect rect;
        public float xOffset, yOffset, xAdvance;
        public KerningDictionary kerning;

        public TGlyph(UnityEngine.Rect rect, float xOffset, float yOffset, float xAdvance) {
            this.rect = rect;
            this.xOffset = xOffset;
            this.yOffset = yOffset;
            this.xAdvance = xAdvance;
        }

        /// <summary>
        /// Example: with kerning mapping 65 to -0.1, GetKerning(65) returns -0.1 and any other
        /// character returns 0; a null kerning, as the constructor leaves it, also gives 0.
        /// </summary>
        public float GetKerning(int previousChar) {
            float result = 0f;
            if(kerning == null) return result;
            kerning.TryGetValue(previousChar, out result);
            return result;
        }

    }

}
