// Stand-in for Unity's event system (UnityEngine.EventSystems), which can't be had here: the
// pointer handlers that the engine stand-in calls when the example hovers an object.
namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
