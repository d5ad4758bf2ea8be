using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The engine's state is static, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in a new, empty scene with no saved prefs, time running, a desktop player on
/// an 800 x 480 screen and no level outcome set. Tests build a scene's objects as a scene file would.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Screen.width = 800;
        Screen.height = 480;
        Application.platform = RuntimePlatform.LinuxPlayer;
        ConstantClass.isLevelPaused = ConstantClass.isLevelCompleted = ConstantClass.isLevelFailed = false;
        ConstantClass.LevelCompleteCounter = -1;
        Application.LoadLevel("Test");
    }

    protected static GameObject Obj(string name, bool active = true)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(active);
        return gameObject;
    }

    protected static GameObject[] Objs(string name, int count, bool active = true)
    {
        var objects = new GameObject[count];
        for (int i = 0; i < count; i++) objects[i] = Obj(name + (i + 1), active);
        return objects;
    }

    /// <summary>
    /// Sets each named public field of a script as a scene file does: to a new object of that
    /// name, or to a new component of the field's type on it. Returns the values in order.
    /// </summary>
    protected static object[] Wire(object script, bool active, params string[] fields)
    {
        return fields.Select(field =>
        {
            var info = script.GetType().GetField(field);
            GameObject gameObject = Obj(field, active);
            object value = info.FieldType == typeof(GameObject) ? gameObject
                : typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(info.FieldType).Invoke(gameObject, null);
            info.SetValue(script, value);
            return value;
        }).ToArray();
    }

    protected static string[] Numbered(string name, int count) => Enumerable.Range(1, count).Select(i => name + i).ToArray();

    protected static T Add<T>(string name = null) where T : Component => Obj(name ?? typeof(T).Name).AddComponent<T>();

    /// <summary>A button whose tag picks the handler's branch.</summary>
    protected static Button Tagged(string tag)
    {
        Button button = Add<Button>(tag);
        button.tag = tag;
        return button;
    }

    protected static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++) Engine.Frame(deltaTime);
    }

    protected static void PressBack()
    {
        Input.PressKey(KeyCode.Escape);
        Engine.Frame(0.1f);
    }
}
