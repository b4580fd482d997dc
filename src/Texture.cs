/*
 * Pairs a native texture handle with a resource view handle; both stay zero with the parameterless
 * constructor.
 */
namespace V
{
	public class Texture : Object
	{
		public nint texture;
		public nint resourceView;

		public Texture(nint texture, nint resourceView)
		{
			this.texture = texture;
			this.resourceView = resourceView;
		}
		public Texture() { }
	}
}
