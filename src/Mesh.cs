/*
 * Holds native vertex and index buffer handles with an index count; the constructors never add to
 * the static name-keyed meshes dictionary.
 */
using System.Collections.Generic;

namespace V
{
	public sealed class Mesh : Object
	{
		public nint vertexBuffer;
		public nint indexBuffer;
		public int indexCount;

		public static Dictionary<string, Mesh> meshes = new Dictionary<string, Mesh>();

		public Mesh(nint vertexBuffer, nint indexBuffer, int indexCount)
		{
			this.vertexBuffer = vertexBuffer;
			this.indexBuffer = indexBuffer;
			this.indexCount = indexCount;
		}
		public Mesh() { }
	}
}
