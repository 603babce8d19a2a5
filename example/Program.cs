// Does the host's part and no more: it fills the map variables and runs RMScript.Main(), as the
// game does when it makes a map, or calls one TriggerEffect_ method, as a level's script trigger does.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

public static class Program
{
	public static void Main(string[] args)
	{
		if(args.Length > 0 && args[0].StartsWith("TriggerEffect_"))
		{
			// The overload with that many parameters, on a trigger of its own.
			MethodInfo method = typeof(RMScript).GetMethods().Single(m => m.Name == args[0] && m.GetParameters().Length == args.Length - 1);
			object[] values = method.GetParameters().Select((p, i) => p.ParameterType.IsEnum
				? Enum.Parse(p.ParameterType, args[i + 1])
				: Convert.ChangeType(args[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
			RandomMap.CreateTrigger(args[0]);
			method.Invoke(new RMScript(), values);
			return;
		}

		// Each argument is name=value.
		foreach(string arg in args)
		{
			string[] pair = arg.Split('=', 2);
			RandomMap.Variables[pair[0]] = pair[1];
		}
		new RMScript().Main();
	}
}
