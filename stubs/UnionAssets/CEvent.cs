// Stand-in for the UnionAssets plug-in: the event type EventHandlers.cs names.
namespace UnionAssets.FLE {
	public class CEvent {
	}
}
