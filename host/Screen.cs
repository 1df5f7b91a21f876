/*
 * Reads the live UI for the console host: it finds every UIBase, orders the views top first, walks
 * each view's own active nodes, and then either prints their texts, images and buttons or invokes
 * a button by name. Views sorts by canvas sorting order, highest first. Order lets a nested view
 * without override sorting take its outer view's order. Nodes skips nested views, so each node is
 * listed under one view only. Show also prints the player's position and each obstacle with its
 * state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a person sees and touches: the active views, top first, and their buttons.
/// </summary>
public static class Screen
{
    private static List<UIBase> Views()
    {
        List<UIBase> views = new List<UIBase>();
        foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(UIBase)))
        {
            views.Add((UIBase)o);
        }
        // Higher order comes first, and on equal order the deeper view comes first. So a nested
        // view that takes order 5 from its outer view (depth 2 against 1) is listed and clicked
        // before that view.
        views.Sort((a, b) => Order(b) != Order(a) ? Order(b).CompareTo(Order(a)) : Depth(b).CompareTo(Depth(a)));
        return views;
    }

    /// <summary>
    /// A view nested in another without its own sorting takes the outer view's order, and is shown
    /// above it.
    /// </summary>
    private static int Order(UIBase view)
    {
        // GetComponentInParent is called on the parent because on the view itself it would find
        // the view.
        UIBase outer = view.transform.parent == null ? null : view.transform.parent.GetComponentInParent<UIBase>();
        if (outer != null && (view.Canvas == null || !view.Canvas.overrideSorting))
        {
            return Order(outer);
        }
        // A view with no Canvas counts as order 0.
        return view.Canvas == null ? 0 : view.Canvas.sortingOrder;
    }

    private static int Depth(UIBase view)
    {
        int depth = 0;
        // Counts ancestors, so a root object has depth 0.
        for (Transform t = view.transform; t.parent != null; t = t.parent)
        {
            depth++;
        }
        return depth;
    }

    /// <summary>
    /// The nodes of a view in hierarchy order, leaving out views nested in it.
    /// </summary>
    private static List<Transform> Nodes(UIBase view)
    {
        List<Transform> nodes = new List<Transform>();
        Stack<Transform> stack = new Stack<Transform>();
        stack.Push(view.transform);
        while (stack.Count > 0)
        {
            Transform t = stack.Pop();
            // An inactive node is dropped with its whole branch, and a child carrying its own
            // UIBase is left for that view's own listing.
            if (!t.gameObject.activeInHierarchy || (t != view.transform && t.GetComponent<UIBase>() != null))
            {
                continue;
            }
            nodes.Add(t);
            // Children are pushed last to first so they pop in hierarchy order, which gives a
            // depth-first pre-order walk.
            for (int i = t.childCount - 1; i >= 0; i--)
            {
                stack.Push(t.GetChild(i));
            }
        }
        return nodes;
    }

    public static void Show()
    {
        foreach (UIBase view in Views())
        {
            Console.WriteLine("== " + view.GetType().Name + " ==");
            foreach (Transform t in Nodes(view))
            {
                Text text = t.GetComponent<Text>();
                if (text != null)
                {
                    Console.WriteLine(t.name + ": " + text.text);
                }
                Image image = t.GetComponent<Image>();
                if (image != null)
                {
                    Console.WriteLine(t.name + " [" + (image.sprite == null ? "" : image.sprite.name) + "]");
                }
                Button button = t.GetComponent<Button>();
                if (button != null)
                {
                    Console.WriteLine("button " + t.name + (button.interactable ? "" : " (disabled)"));
                }
            }
        }
        PlayerControl player = UnityEngine.Object.FindObjectOfType<PlayerControl>();
        if (player != null)
        {
            Console.WriteLine("player " + player.transform.position);
        }
        foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(ObsBase)))
        {
            ObsBase obs = (ObsBase)o;
            // Only ObsItem has a state; other obstacles print a dash.
            string state = obs is ObsItem item ? item.ObsState.ToString() : "-";
            Console.WriteLine("obstacle " + obs.name + " " + obs.transform.position + " " + state);
        }
    }

    /// <summary>
    /// Clicks the active, interactable button of that name in the topmost view that has one.
    /// </summary>
    public static void Click(string name)
    {
        foreach (UIBase view in Views())
        {
            foreach (Transform t in Nodes(view))
            {
                Button button = t.GetComponent<Button>();
                // A disabled button of that name is passed over and the search goes on, even into
                // lower views.
                if (t.name == name && button != null && button.interactable)
                {
                    button.onClick.Invoke();
                    return;
                }
            }
        }
        Console.WriteLine("no button " + name);
    }
}
