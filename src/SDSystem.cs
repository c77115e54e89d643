/*
 * Abstract base for framework components, plus GameObject extensions that reach this object's
 * SDEventManager or the nearest one up the parent chain. The messaging extensions pass the
 * GameObject itself as sender, and every extension except eventsInParent needs the manager on the
 * same object.
 */
using UnityEngine;

public abstract class SDSystem : MonoBehaviour
{
}

public static class SDSystemExtensions
{
	public static SDEventManager events(this GameObject go)
	{
		return go.GetComponent<SDEventManager>();
	}

	public static SDEventManager eventsInParent(this GameObject go)
	{
		return go.GetComponentInParent<SDEventManager>();
	}

	public static void messageLocal(this GameObject go, SDEvents.Event e)
	{
		go.events().messageLocal(e, go);
	}

	public static void messageBroadcast(this GameObject go, SDEvents.Event e)
	{
		go.events().messageBroadcast(e, go);
	}

	public static void registerLocalHandler<T>(this GameObject go, SDEventManager.EventHandler<T> handler) where T : SDEvents.Event
	{
		go.events().registerLocalHandler(handler);
	}

	public static void registerBroadcastHandler<T>(this GameObject go, SDEventManager.EventHandler<T> handler) where T: SDEvents.Event
	{
		go.events().registerBroadcastHandler(handler);
	}
}
