/*
 * Stands in for the PrimitiveBatch class of XNA's Primitives sample, which no package serves:
 * collects vertices given in screen pixels between Begin and End, then draws them as the chosen
 * primitive type with vertex colours, alpha blended.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PrimitivesSample
{
	internal class PrimitiveBatch : IDisposable
	{
		private readonly GraphicsDevice m_device;
		private readonly BasicEffect m_effect;
		private readonly List<VertexPositionColor> m_vertices = new List<VertexPositionColor>();
		private PrimitiveType m_type;

		public PrimitiveBatch(GraphicsDevice device)
		{
			m_device = device;
			m_effect = new BasicEffect(device);
			m_effect.VertexColorEnabled = true;
		}

		public void Begin(PrimitiveType type)
		{
			m_type = type;
			m_vertices.Clear();
		}

		public void AddVertex(Vector2 position, Color color)
		{
			m_vertices.Add(new VertexPositionColor(new Vector3(position, 0), color));
		}

		public void End()
		{
			int count;
			switch (m_type)
			{
				case PrimitiveType.TriangleList: count = m_vertices.Count / 3; break;
				case PrimitiveType.TriangleStrip: count = m_vertices.Count - 2; break;
				case PrimitiveType.LineList: count = m_vertices.Count / 2; break;
				default: count = m_vertices.Count - 1; break;
			}
			if (count <= 0)
				return;

			Viewport viewport = m_device.Viewport;
			m_effect.Projection = Matrix.CreateOrthographicOffCenter(0, viewport.Width, viewport.Height, 0, 0, 1);
			m_device.BlendState = BlendState.NonPremultiplied;
			m_device.DepthStencilState = DepthStencilState.None;
			m_device.RasterizerState = RasterizerState.CullNone;
			VertexPositionColor[] vertices = m_vertices.ToArray();
			foreach (EffectPass pass in m_effect.CurrentTechnique.Passes)
			{
				pass.Apply();
				m_device.DrawUserPrimitives(m_type, vertices, 0, count);
			}
		}

		public void Dispose()
		{
			m_effect.Dispose();
		}
	}
}
