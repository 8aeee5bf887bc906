/*
 * Sound category, clip pick order and loop modes; this LoopType is distinct from same-named enums
 * elsewhere.
 */
namespace elbeRo.Audio
{
	public enum CategoryType
	{
		Sfx,
		Music,
		Custom
	}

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
		Clip,
		Sequence,
		SequenceLoopLast,
		SequenceRandomOrder,
		SequenceOnce
	}
}
