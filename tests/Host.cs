using System.Linq;
using Xunit;

// The stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Does the host's part, as the example does: fills the map variables and runs the script.
public static class Host
{
	public static void Reset()
	{
		RandomMap.Variables.Clear();
		RandomMap.Printed.Clear();
		RandomMap.Triggers.Clear();
		RandomMap.Armies.Clear();
	}

	public static void RunMain(params string[] variables)
	{
		Reset();
		foreach(string variable in variables)
			RandomMap.Variables[variable.Split('=')[0]] = variable.Split('=')[1];
		new RMScript().Main();
	}

	public static RandomMap.Trigger Trigger(string name)
	{
		return RandomMap.Triggers.Single(t => t.Name == name);
	}

	// A condition or an effect as "Name: key=value ...".
	public static string Describe(RandomMap.TriggerPart part)
	{
		return part.Name + ": " + string.Join(" ", part.Params.Select(p => p.Key + "=" + p.Value));
	}
}
