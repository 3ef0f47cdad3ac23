/*
 * Declares fields typed with specific closed generic types (Action, UnityAction and UnityEvent
 * over object, ArraySegment of byte, and others), plus two methods that build a Dijkstra.NET graph
 * node and call Interlocked.CompareExchange on object references, discarding every result.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using DG.Tweening;
using UnityEngine.Events;

public class AOTGenericReferencesDef : MonoBehaviour
{
	#region 分隔线2


	System.Action<object> callBack;

	private UnityAction<object> unityAction;

	private UnityEvent<object, bool> evt1;

	private UnityEvent<bool, object> evt2;

	UnityEvent<int, object> evt3;

	private ArraySegment<byte> segment;

	TreeViewItemCountMgr<int> mgr1;

	OrderedDictionary<int, int> orderedDic;

	private Ping ping;

    public static void Init(object obj = null, bool bl = false)
    {
		var node = new Dijkstra.NET.Graph.Node<MapPoint, int>(0,default);
		node.TryGetEdge(null, out var x);
    }

    public void RefMethods()
    {
		object obj2 = new object();
		object obj3 = new object();
		object obj4 = new object();
		// obj2 and obj4 are different new objects, so the reference comparison fails, obj2 keeps
		// its value and xx receives that original obj2.
		var xx = System.Threading.Interlocked.CompareExchange(ref obj2, obj3, obj4);

	}
	#endregion
}
