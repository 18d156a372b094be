// Unity's part for the game's scripts: registers the scenes, loads "Init" and carries out a
// player's commands (wait, click, set, shoot, look, show), each echoed before what the game prints.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;

	public static void Start()
	{
		Scenes.Register();
		Engine.LoadScene("Init");
	}

	public static void Execute(string line)
	{
		Console.WriteLine("> " + line);
		string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? words[1] : "";
		try
		{
			switch (words.Length == 0 ? "" : words[0])
			{
				case "": break;
				case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
				case "click": Click(rest.Split(' ', 2)); break;
				case "set": Set(rest.Split(' ', 2)); break;
				case "shoot": Shoot(rest.Split(' ')); break;
				case "look": Look(rest); break;
				case "show": Show(rest); break;
				default: Console.WriteLine("unknown command: " + words[0]); break;
			}
		}
		catch (HostError e)
		{
			Console.WriteLine(e.Message);
		}
		catch (FormatException)
		{
			Console.WriteLine("bad value in: " + line);
		}
		catch (IndexOutOfRangeException)
		{
			Console.WriteLine("missing argument in: " + line);
		}
	}

	class HostError : Exception
	{
		public HostError(string message) : base(message) { }
	}

	static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds * 50); i > 0; i--)
		{
			Engine.Frame();
		}
	}

	static void Click(string[] args)
	{
		string[] path = args[0].Split('.');
		object target = Find(TypeNamed(path[0]));
		MethodInfo method = target.GetType().GetMethod(path[1]);
		if (method == null || method.GetParameters().Length != args.Length - 1)
		{
			throw new HostError("no method " + args[0] + " taking " + (args.Length - 1) + " argument(s)");
		}
		object[] values = args.Length > 1 ? new[] { Parse(args[1], method.GetParameters()[0].ParameterType) } : null;
		try
		{
			method.Invoke(target, values);
		}
		catch (TargetInvocationException e)
		{
			Engine.LogException(e.InnerException);
		}
	}

	static void Set(string[] args)
	{
		string[] path = args[0].Split('.');
		Type type = TypeNamed(path[0]);
		Assign(Owner(type, path[1]), type, path, 1, args[1]);
	}

	/// <summary>
	/// Sets the last member of the path; a struct on the way is written back to its owner.
	/// </summary>
	static object Assign(object owner, Type type, string[] path, int i, string value)
	{
		MemberInfo member = Member(type, path[i]);
		Type memberType = TypeOf(member);
		if (i == path.Length - 1)
		{
			SetValue(member, owner, Parse(value, memberType));
			return owner;
		}
		object inner = GetValue(member, owner);
		if (inner == null)
		{
			throw new HostError(path[i] + " is null");
		}
		inner = Assign(inner, inner.GetType(), path, i + 1, value);
		if (memberType.IsValueType)
		{
			SetValue(member, owner, inner);
		}
		return owner;
	}

	static void Shoot(string[] args)
	{
		vp_FPPlayerEventHandler player = (vp_FPPlayerEventHandler)Find(typeof(vp_FPPlayerEventHandler));
		int rounds = player.CurrentWeaponAmmoCount.Get();
		if (rounds == 0)
		{
			player.CurrentWeaponAmmoCount.Set(10);
			Console.WriteLine("reloaded: 10 rounds");
			return;
		}
		player.CurrentWeaponAmmoCount.Set(rounds - 1);
		CustomRagdoll animal = Engine.components.OfType<CustomRagdoll>().FirstOrDefault(r => r.CompareTag(args[0]) && r.gameObject.activeInHierarchy && !r.IsRagdoll());
		if (animal == null)
		{
			throw new HostError("missed: no live " + args[0]);
		}
		string part = args[1] == "head" ? "Head" : animal.tag;
		animal.GetComponentsInChildren<vp_DamageHandler>().First(d => d.CompareTag(part)).Damage(float.Parse(args[2], CultureInfo.InvariantCulture));
	}

	static void Look(string textureName)
	{
		vp_FPPlayerEventHandler player = (vp_FPPlayerEventHandler)Find(typeof(vp_FPPlayerEventHandler));
		player.Crosshair.Set(new Texture { name = textureName == "-" ? "" : textureName });
	}

	static void Show(string what)
	{
		if (what != "")
		{
			string[] path = what.Split('.');
			Type type = TypeNamed(path[0]);
			object value = Owner(type, path[1]);
			for (int i = 1; i < path.Length; i++)
			{
				if (value == null && i > 1)
				{
					throw new HostError(path[i - 1] + " is null");
				}
				value = GetValue(Member(value == null ? type : value.GetType(), path[i]), value);
			}
			Console.WriteLine(what + " = " + Format(value));
			return;
		}
		Console.WriteLine("scene " + Engine.sceneName);
		foreach (Component c in Engine.components.Where(c => c.gameObject.activeInHierarchy))
		{
			if (c is UILabel l && l.enabled)
			{
				Console.WriteLine("label " + c.name + ": " + l.text.Replace("\n", "|") + Colour(l.color));
			}
			if (c is UISprite s && s.enabled)
			{
				Console.WriteLine("sprite " + c.name + Colour(s.color));
			}
			if (c is UISlider slider && slider.alpha > 0)
			{
				Console.WriteLine("slider " + c.name + ": " + Format(slider.value));
			}
			if (c is HUDText hud)
			{
				foreach (HUDText.Entry e in hud.entries)
				{
					Console.WriteLine("hud " + c.name + ": " + e.text + Colour(e.color));
				}
			}
			if (c is GEAnim anim && anim.moved != "")
			{
				Console.WriteLine("anim " + c.name + ": " + anim.moved);
			}
		}
	}

	static string Colour(Color color)
	{
		return color.Equals(Color.white) ? "" : " (" + color + ")";
	}

	static Type TypeNamed(string name)
	{
		Type type = typeof(GameController).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && !t.IsNested);
		if (type == null)
		{
			throw new HostError("unknown type: " + name);
		}
		return type;
	}

	/// <summary>
	/// The first component of that type on an active object, else on any object.
	/// </summary>
	static Component Find(Type type)
	{
		Component found = Engine.components.Where(type.IsInstanceOfType).OrderBy(c => c.gameObject.activeInHierarchy ? 0 : 1).FirstOrDefault();
		if (found == null)
		{
			throw new HostError("no " + type.Name + " in scene " + Engine.sceneName);
		}
		return found;
	}

	static MemberInfo Member(Type type, string name)
	{
		for (Type t = type; t != null; t = t.BaseType)
		{
			MemberInfo member = (MemberInfo)t.GetField(name, Any) ?? t.GetProperty(name, Any);
			if (member != null)
			{
				return member;
			}
		}
		throw new HostError("unknown member: " + type.Name + "." + name);
	}

	/// <summary>
	/// The object that holds the named member: none for a static, else the type's component.
	/// </summary>
	static object Owner(Type type, string name)
	{
		MemberInfo member = Member(type, name);
		bool isStatic = member is FieldInfo f ? f.IsStatic : ((PropertyInfo)member).GetGetMethod(true).IsStatic;
		return isStatic ? null : Find(type);
	}

	static Type TypeOf(MemberInfo member)
	{
		return member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType;
	}

	static object GetValue(MemberInfo member, object owner)
	{
		return member is FieldInfo f ? f.GetValue(owner) : ((PropertyInfo)member).GetValue(owner);
	}

	static void SetValue(MemberInfo member, object owner, object value)
	{
		if (member is FieldInfo f)
		{
			f.SetValue(owner, value);
		}
		else
		{
			((PropertyInfo)member).SetValue(owner, value);
		}
	}

	static object Parse(string text, Type type)
	{
		if (type == typeof(string))
		{
			return text;
		}
		if (type == typeof(bool) || type == typeof(int) || type == typeof(float))
		{
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
		throw new HostError("cannot set a value of type " + type.Name);
	}

	static string Format(object value)
	{
		if (value == null || value is UnityEngine.Object o && o == null)
		{
			return "null";
		}
		if (value is UnityEngine.Object obj)
		{
			return obj.name;
		}
		if (value is IEnumerable list && !(value is string))
		{
			return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
		}
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
