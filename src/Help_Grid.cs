/*
 * While the object is enabled, each screen-anchored event sets the grid's cell width to the
 * controller's ScreenWidth and then enables the grid.
 */
using UnityEngine;

[RequireComponent(typeof(UIGrid))]
public class Help_Grid : MonoBehaviour
{
	private UIGrid my_grid;

	private void OnEnable()
	{
		UI_Event.OnScreenAnchoredE += ResizeGrid;
	}

	private void OnDisable()
	{
		UI_Event.OnScreenAnchoredE -= ResizeGrid;
	}

	private void ResizeGrid()
	{
		if (!my_grid)
		{
			my_grid = GetComponent<UIGrid>();
		}
		my_grid.cellWidth = UI_Controller.Instance.ScreenWidth;
		my_grid.enabled = true;
	}
}
