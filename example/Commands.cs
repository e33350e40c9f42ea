using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The player's input as typed commands, one a line; frames run after each. A path is names
/// joined by '/', and a part "#N" is the N-th child, from 1.
///   tap PATH              pointer down, up and click on the object
///   drag PATH [TARGET]    drag the object and drop it on TARGET, or where it is
///   key K                 key K released in the next frame
///   gui LABEL             click the IMGUI button with that label
///   wait SECONDS          run frames for that long
///   look PATH             print the object and its children
/// </summary>
public static class Commands
{
    public const float FrameTime = 1f / 30f;
    private const int FramesAfterCommand = 3;

    /// <summary>
    /// Registers the scenes and loads the first one, Splash.
    /// </summary>
    public static void StartGame()
    {
        LoadScene("Splash");
    }

    public static void LoadScene(string scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Frames(1);
    }

    public static void Run(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "": return;
                case "tap": Tap(Find(argument)); break;
                case "drag": Drag(argument); break;
                case "key": EngineHost.ReleaseKey((KeyCode)Enum.Parse(typeof(KeyCode), argument)); break;
                case "gui": EngineHost.ClickGui(argument); break;
                case "wait": Frames((int)Math.Ceiling(float.Parse(argument, CultureInfo.InvariantCulture) / FrameTime)); break;
                case "look": Look(Find(argument), ""); break;
                default: Console.WriteLine("Unknown command: " + words[0]); return;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("Error: " + e.Message);
        }
        Frames(FramesAfterCommand);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.Step(FrameTime);
        }
    }

    /// <summary>
    /// The object at the path, inactive ones included.
    /// </summary>
    public static GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        GameObject found = GameObject.Find(parts[0]);
        for (int i = 1; i < parts.Length && found != null; i++)
        {
            Transform parent = found.transform;
            found = null;
            if (parts[i].StartsWith("#"))
            {
                int index = int.Parse(parts[i].Substring(1)) - 1;
                found = index < parent.childCount ? parent.GetChild(index).gameObject : null;
                continue;
            }
            for (int c = 0; c < parent.childCount && found == null; c++)
            {
                if (parent.GetChild(c).name == parts[i])
                {
                    found = parent.GetChild(c).gameObject;
                }
            }
        }
        if (found == null)
        {
            throw new ArgumentException("Nothing at " + path);
        }
        return found;
    }

    public static void Tap(GameObject target)
    {
        PointerEventData data = Pointer(target);
        Send<IPointerDownHandler>(target, handler => handler.OnPointerDown(data));
        Send<IPointerUpHandler>(target, handler => handler.OnPointerUp(data));
        Send<IPointerClickHandler>(target, handler => handler.OnPointerClick(data));
    }

    private static void Drag(string argument)
    {
        string[] paths = argument.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        GameObject dragged = Find(paths[0]);
        PointerEventData data = BeginDrag(dragged);
        Frames(1);
        EndDrag(data, paths.Length > 1 ? Find(paths[1]) : dragged);
    }

    /// <summary>
    /// Picks the object up under the pointer: begin drag and a first drag move.
    /// </summary>
    public static PointerEventData BeginDrag(GameObject dragged)
    {
        PointerEventData data = Pointer(dragged);
        data.pointerDrag = dragged;
        Send<IBeginDragHandler>(dragged, handler => handler.OnBeginDrag(data));
        Send<IDragHandler>(dragged, handler => handler.OnDrag(data));
        return data;
    }

    /// <summary>
    /// Moves the pointer onto the target, drops there, then ends the drag.
    /// </summary>
    public static void EndDrag(PointerEventData data, GameObject target)
    {
        GameObject dragged = data.pointerDrag;
        Aim(data, target);
        Send<IDragHandler>(dragged, handler => handler.OnDrag(data));
        Send<IDropHandler>(target, handler => handler.OnDrop(data));
        Send<IEndDragHandler>(dragged, handler => handler.OnEndDrag(data));
    }

    private static PointerEventData Pointer(GameObject target)
    {
        PointerEventData data = new PointerEventData();
        Aim(data, target);
        return data;
    }

    /// <summary>
    /// Puts the pointer on the target, which the raycast then hits.
    /// </summary>
    private static void Aim(PointerEventData data, GameObject target)
    {
        EngineHost.SetPointer(target.transform.position);
        data.position = target.transform.position;
        data.pointerCurrentRaycast = new RaycastResult { gameObject = target };
    }

    /// <summary>
    /// As Unity's event system: the event goes to the first object from the target up whose
    /// active scripts handle it.
    /// </summary>
    private static void Send<T>(GameObject target, Action<T> call) where T : IEventSystemHandler
    {
        for (Transform current = target.transform; current != null; current = current.parent)
        {
            bool handled = false;
            foreach (T handler in current.gameObject.GetComponents<T>())
            {
                if (((Behaviour)(object)handler).isActiveAndEnabled)
                {
                    handled = true;
                    call(handler);
                }
            }
            if (handled)
            {
                return;
            }
        }
    }

    private static void Look(GameObject go, string indent)
    {
        string line = indent + go.name + (go.activeSelf ? "" : " (inactive)")
            + " at " + go.transform.position + " scale " + go.transform.localScale;
        Text text = go.GetComponent<Text>();
        if (text != null)
        {
            line += " text \"" + text.text + "\"";
        }
        Image image = go.GetComponent<Image>();
        if (image != null)
        {
            line += " image " + image.color + " " + (image.sprite == null ? "no sprite" : image.sprite.name) + (image.enabled ? "" : " hidden");
        }
        Toggle toggle = go.GetComponent<Toggle>();
        if (toggle != null)
        {
            line += " toggle " + (toggle.isOn ? "on" : "off");
        }
        Console.WriteLine(line);
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Look(go.transform.GetChild(i).gameObject, indent + "  ");
        }
    }
}
