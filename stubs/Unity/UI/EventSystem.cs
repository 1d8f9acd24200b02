// Stand-in for Unity's UnityEngine.EventSystems (the engine is not here): the base of the UI
// widgets, the event system the game asks about the pointer, and the select/deselect handlers.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem s_Current;

        // Unity's is null when the scene has none; here one is made on first use so that
        // EventSystem.current.IsPointerOverGameObject() works in every scene.
        public static EventSystem current
        {
            get
            {
                if (s_Current == null)
                {
                    GameObject go = new GameObject("EventSystem");
                    Object.DontDestroyOnLoad(go);
                    s_Current = go.AddComponent<EventSystem>();
                }
                return s_Current;
            }
            set { s_Current = value; }
        }

        void Awake()
        {
            if (s_Current == null) s_Current = this;
        }

        // No pointer input reaches the UI here.
        public bool IsPointerOverGameObject() { return false; }
    }

    public interface IEventSystemHandler
    {
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { this.eventSystem = eventSystem; }

        public EventSystem eventSystem { get; }
    }

    public interface ISelectHandler : IEventSystemHandler
    {
        void OnSelect(BaseEventData eventData);
    }

    public interface IDeselectHandler : IEventSystemHandler
    {
        void OnDeselect(BaseEventData eventData);
    }
}
