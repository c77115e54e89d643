/*
 * Carries one click on a TypogenicText: the text that was clicked, the click point and an index,
 * all set by the constructor.
 */
using UnityEngine;

namespace TypogenicText {

    public struct TypogenicGlyphClickEvent {
        
        public TypogenicText source;
        public Vector3 point;
        public int index;
        
        public TypogenicGlyphClickEvent(TypogenicText clickSource, Vector3 clickPoint, int clickIndex) {
            source = clickSource;
            point = clickPoint;
            index = clickIndex;
        }
    }

}
