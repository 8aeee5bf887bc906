/*
 * Effect pick order and loop modes, mirroring the sound enums with Effect in place of Clip.
 */
namespace elbeRo.EffectSystem
{
	public enum PickType
	{
		Disabled,
		Sequence,
		Random,
		RandomNotTwice,
		LoopStartingWithFirst
	}

	public enum LoopType
	{
		None,
		Effect,
		Sequence,
		SequenceLoopLast,
		SequenceRandomOrder,
		SequenceOnce
	}
}
