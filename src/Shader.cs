/*
 * Holds native handles for a vertex shader, pixel shader, vertex layout and constant buffer, with
 * a static name-keyed dictionary that Find reads.
 */
using System.Collections.Generic;

namespace V
{
	public sealed class Shader : Object
	{
		internal enum DisableBatchingType
		{
			False,
			True,
			WhenLODFading
		}
		public nint vertexShader;
		public nint pixelShader;
		public nint vertexLayout;
		public nint constantBuffer;

		/// <summary>
		/// Keys use the default ordinal, case-sensitive string comparison, so "Lit" and "lit" are
		/// different entries.
		/// </summary>
		public static Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		public Shader(nint vertexShader, nint pixelShader, nint vertexLayout, nint constantBuffer)
		{
			this.vertexShader = vertexShader;
			this.pixelShader = pixelShader;
			this.vertexLayout = vertexLayout;
			this.constantBuffer = constantBuffer;
		}
		public Shader() { }
		/// <summary>
		/// Returns null for an unknown name instead of throwing. Neither constructor adds to
		/// shaders.
		/// </summary>
		public static Shader Find(string name)
		{
			// Looks the key up twice, and a null name throws ArgumentNullException.
			if (shaders.ContainsKey(name))
			{
				return shaders[name];
			}
			return null;
		}
	}
}
