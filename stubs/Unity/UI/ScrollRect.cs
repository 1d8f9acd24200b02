// Stand-in for Unity's ScrollRect (the engine is not here): the scroll positions are stored as
// set; there is no content layout to scroll.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        public RectTransform content { get; set; }

        public float horizontalNormalizedPosition { get; set; }
        public float verticalNormalizedPosition { get; set; }
    }
}
