// Stand-in for the engine's UI and event system (UnityEngine.UI, UnityEngine.EventSystems): the
// components the game's scripts use. Nothing is drawn; the host fills and reads the meshes.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = new Color(1, 1, 1, 1);

		// No mesh is built here: the host calls the mesh effects itself.
		public void SetVerticesDirty()
		{
		}
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
		public TextAnchor alignment;
	}

	public class Image : Graphic
	{
	}

	public class Button : MonoBehaviour
	{
	}

	public class ScrollRect : MonoBehaviour
	{
		public RectTransform content;
	}

	public class Scrollbar : MonoBehaviour
	{
	}

	public abstract class BaseMeshEffect : MonoBehaviour
	{
		public Graphic graphic { get { return GetComponent<Graphic>(); } }

		public bool IsActive()
		{
			return enabled && gameObject.activeInHierarchy;
		}

		public abstract void ModifyMesh(VertexHelper vh);
	}

	// A vertex stream, three vertices a triangle, that the host fills.
	public class VertexHelper
	{
		readonly List<UIVertex> stream;

		public VertexHelper(List<UIVertex> stream)
		{
			this.stream = new List<UIVertex>(stream);
		}

		public void GetUIVertexStream(List<UIVertex> output)
		{
			output.Clear();
			output.AddRange(stream);
		}

		public void Clear()
		{
			stream.Clear();
		}

		public void AddUIVertexTriangleStream(List<UIVertex> verts)
		{
			stream.AddRange(verts);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
