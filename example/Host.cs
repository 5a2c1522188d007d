using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

/// <summary>
/// Does the engine's part: sets the screen and the data folder, registers the scenes, loads Splash
/// and plays typed commands, one a line.
/// </summary>
public static class Host
{
	const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

	public static void Start(string dataFolder)
	{
		Engine.Reset();
		pauseManger.Paused = false;
		Screen.SetResolution(1080, 1920, true);
		Directory.CreateDirectory(dataFolder);
		Application.persistentDataPath = Path.GetFullPath(dataFolder).TrimEnd('/', '\\');
		Scenes.Register();
		Run("load Splash");
	}

	public static void Run(string line)
	{
		try
		{
			Play(line);
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + (e.InnerException ?? e).Message);
		}
	}

	static void Play(string line)
	{
		var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		float x = words.Length > 1 ? Number(words[1]) : 0, y = words.Length > 2 ? Number(words[2]) : 0;
		switch (words[0])
		{
			case "wait":
				for (int i = 0; i < Math.Round(x * 60); i++)
					Engine.Step();
				break;
			case "call":
				Call(words[1], words.Skip(2).ToArray());
				Engine.Step();
				break;
			case "click":
				var target = GameObject.Find(words[1]);
				if (target == null)
				{
					Console.WriteLine("no active object named " + words[1]);
					return;
				}
				Input.Press(KeyCode.Mouse0);
				Engine.Step(target);
				Input.Release(KeyCode.Mouse0);
				Engine.Step();
				break;
			case "down":
			case "drag":
			case "up":
				Input.mousePosition = new Vector3(x, y);
				if (words[0] == "down")
					Input.Press(KeyCode.Mouse0);
				if (words[0] == "up")
					Input.Release(KeyCode.Mouse0);
				Engine.Step();
				break;
			case "key":
				var key = Enum.Parse<KeyCode>(words[1]);
				Input.Press(key);
				Engine.Step();
				Input.Release(key);
				Engine.Step();
				break;
			case "tilt":
				Input.acceleration = new Vector3(x, 0, 0);
				break;
			case "background":
				Engine.ApplicationPause(true);
				Engine.Step();
				break;
			case "load":
				SceneManager.LoadScene(words[1]);
				Engine.Step();
				Engine.Step();
				break;
			case "show":
				Console.WriteLine(words[1] + " = " + Show(Read(words[1])));
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	static float Number(string word)
	{
		float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float n);
		return n;
	}

	/// <summary>The active component of a game type, as a UI button or the inspector holds it.</summary>
	static object Active(string typeName)
	{
		var type = typeof(MainManger).Assembly.GetType(typeName) ?? throw new ArgumentException("no such script: " + typeName);
		var find = typeof(Object).GetMethod("FindObjectOfType").MakeGenericMethod(type);
		return find.Invoke(null, null);
	}

	static void Call(string path, string[] args)
	{
		var parts = path.Split('.');
		var target = Active(parts[0]);
		if (target == null)
		{
			Console.WriteLine("no active " + parts[0]);
			return;
		}
		var method = target.GetType().GetMethod(parts[1]);
		var values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		method.Invoke(target, values);
	}

	/// <summary>Type.member[.member]: fields and properties, private and static ones too.</summary>
	public static object Read(string path)
	{
		var parts = path.Split('.');
		var type = typeof(MainManger).Assembly.GetType(parts[0]);
		object value = type.GetField(parts[1], Any)?.IsStatic == true ? null : Active(parts[0]);
		foreach (var name in parts.Skip(1))
		{
			var member = (MemberInfo)type.GetField(name, Any) ?? type.GetProperty(name, Any);
			for (var t = type.BaseType; member == null && t != null; t = t.BaseType)
				member = (MemberInfo)t.GetField(name, Any) ?? t.GetProperty(name, Any);
			if (member == null)
			{
				// Not a member: a component of that type on the object or under it, such as Text.
				var part = typeof(GameObject).Assembly.GetTypes().Concat(type.Assembly.GetTypes()).First(t => t.Name == name);
				var owner = value is Component c ? c.gameObject : value;
				value = typeof(GameObject).GetMethod("GetComponentInChildren").MakeGenericMethod(part).Invoke(owner, null);
			}
			else
				value = member is FieldInfo f ? f.GetValue(value) : ((PropertyInfo)member).GetValue(value);
			type = value?.GetType();
		}
		return value;
	}

	static string Show(object value)
	{
		if (value is IEnumerable list && !(value is string))
			return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
		return value == null ? "none" : value.ToString();
	}
}
