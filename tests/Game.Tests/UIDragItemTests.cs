/*
 * Builds a small UI hierarchy (a root, a vertical scroll view, a grid and a bare prefab) and
 * checks that UIDragItem creates an item's object only once it is within the view. The item at the
 * origin is built at once and the one at -2000 is not. Moving the grid and calling onMomentumMove
 * builds the far item, names it by its index and deactivates the near one.
 */
using UnityEngine;
using Xunit;

public class UIDragItemTests : GameTest
{
	[Fact]
	public void BuildsAnItemOnlyOnceItsWorldPositionEntersTheScrollViewsRange()
	{
		GameObject uiRoot = new GameObject("UI Root");
		uiRoot.AddComponent<UIRoot>();
		GameObject view = new GameObject("list");
		view.transform.parent = uiRoot.transform;
		view.transform.localScale = Vector3.one;
		view.AddComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
		GameObject grid = new GameObject("grid");
		grid.transform.parent = view.transform;
		grid.transform.localScale = Vector3.one;
		GameObject prefab = new GameObject("card");

		UIDragItem near = new UIDragItem();
		near.CreatDragItem(new DragItemData { index = 0, position = Vector3.zero, scale = Vector3.one, root = prefab, parent = grid.transform });
		UIDragItem far = new UIDragItem();
		far.CreatDragItem(new DragItemData { index = 1, position = new Vector3(0, -2000, 0), scale = Vector3.one, root = prefab, parent = grid.transform });
		Assert.NotNull(near.root);
		Assert.Null(far.root);

		// Relative to the view, the far item now sits at 1800 - 2000 = -200 and the near one at
		// 1800.
		grid.transform.localPosition = new Vector3(0, 1800, 0);
		view.GetComponent<UIScrollView>().onMomentumMove();
		Assert.NotNull(far.root);
		Assert.Equal("1", far.root.name);
		Assert.True(far.root.activeSelf);
		Assert.False(near.root.activeSelf);
	}
}
