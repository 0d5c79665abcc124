using UnityEngine;

/// <summary>
/// Names the dummy categories that CategoryModel is made with.
/// </summary>
public class CategoryDummyCreator : MonoBehaviour
{
	public enum CategoryName
	{
		Hewan,
		Buah,
		Kota
	}
}
