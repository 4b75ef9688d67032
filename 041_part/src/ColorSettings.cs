// The sizes BlockCache is made with: its slot count, the entry count at which dead entries are pruned,
// how many entries it keeps alive and the byte size of a slot's block.
internal sealed class ColorSettings
{
	private readonly int height;
	private readonly int depth;
	private readonly int spacing;
	private readonly int opacity;

	public ColorSettings(int height, int depth, int spacing, int opacity)
	{
		this.height = height;
		this.depth = depth;
		this.spacing = spacing;
		this.opacity = opacity;
	}

	public int Height()
	{
		return this.height;
	}

	public int Depth()
	{
		return this.depth;
	}

	public int Spacing()
	{
		return this.spacing;
	}

	public int Opacity()
	{
		return this.opacity;
	}
}
