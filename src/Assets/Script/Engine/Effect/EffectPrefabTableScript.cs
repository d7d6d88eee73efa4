/*
 * An empty class named EffectPrefabTableScript in the effect namespace.
 */
namespace Assets.Script.Engine.Effect
{
	public class EffectPrefabTableScript
	{
	}
}
