/*
 * Widens the letter spacing of a sibling Text as a mesh effect, applied whenever the graphic
 * rebuilds. It shifts each character's six triangle-stream vertices to the right. Setting spacing
 * marks the vertices dirty so that the mesh is rebuilt.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

[AddComponentMenu("UI/Effects/Text Spacing", 14)]
public class TextSpacing : BaseMeshEffect {

	[SerializeField]
	private float m_spacing;

	protected TextSpacing() {
	}

	public float spacing {
		get { return m_spacing; }
		set {
			if (m_spacing == value)
				return;
			m_spacing = value;
			if (graphic != null)
				graphic.SetVerticesDirty ();
		}
	}

	public override void ModifyMesh(VertexHelper vh) {

		if (!IsActive ())
			return;
		var verts = new List<UIVertex>();
		vh.GetUIVertexStream(verts);

		ModifyVertices(verts);

		vh.Clear();
		vh.AddUIVertexTriangleStream(verts);
	}

	public void ModifyVertices(List<UIVertex> verts) {
		if (!IsActive ())
			return;
		Text text = GetComponent<Text> ();
		if (text == null) {
			Debug.LogWarning ("LetterSpacing: Missing Text component");
			return;
		}
		var strings = text.text.Split ('\n');
		// Spacing is a percentage of the font size: spacing 10 at size 30 places each character 3
		// units further right than the one before.
		var offset = spacing * text.fontSize / 100;
		var align = 0f;
		var wordIndex = 0;

		switch (text.alignment) {
		case TextAnchor.LowerLeft:
		case TextAnchor.MiddleLeft:
		case TextAnchor.UpperLeft:
			align = 0f;
			break;
		case TextAnchor.LowerCenter:
		case TextAnchor.MiddleCenter:
		case TextAnchor.UpperCenter:
			align = 0.5f;
			break;
		case TextAnchor.LowerRight:
		case TextAnchor.MiddleRight:
		case TextAnchor.UpperRight:
			align = 1f;
			break;
		}

		for (int lineIndex = 0; lineIndex < strings.Length; lineIndex++) {
			var word = strings [lineIndex];

			// Alignment pulls the line back: a centred 5-character line at offset 3 is pulled back
			// by 6, so its characters move from -6 to +6 and stay centred.
			var lineOffset = (word.Length - 1) * offset * align;

			for (int charIndex = 0; charIndex < word.Length; charIndex++) {
				var index1 = wordIndex * 6;
				var index2 = wordIndex * 6 + 1;
				var index3 = wordIndex * 6 + 2;
				var index4 = wordIndex * 6 + 3;
				var index5 = wordIndex * 6 + 4;
				var index6 = wordIndex * 6 + 5;

				// The pass ends at the first character without a full quad in the stream, and the
				// rest stay unshifted.
				if (index6 > verts.Count - 1)
					return;

				UIVertex v1 = verts [index1];
				UIVertex v2 = verts [index2];
				UIVertex v3 = verts [index3];
				UIVertex v4 = verts [index4];
				UIVertex v5 = verts [index5];
				UIVertex v6 = verts [index6];

				Vector3 shift = Vector3.right * (offset * charIndex - lineOffset);

				v1.position += shift;
				v2.position += shift;
				v3.position += shift;
				v4.position += shift;
				v5.position += shift;
				v6.position += shift;

				verts [index1] = v1;
				verts [index2] = v2;
				verts [index3] = v3;
				verts [index4] = v4;
				verts [index5] = v5;
				verts [index6] = v6;

				wordIndex ++;
			}

			// The extra step assumes one quad per line break, after the line's characters.
			wordIndex ++;
		}
	}

}
