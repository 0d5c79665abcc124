/*
 * Holds a PuzzleWordProgressModel in a public field and has no behavior of its own.
 */
using UnityEngine;

public class Help_WordProgress : MonoBehaviour
{
	public PuzzleWordProgressModel debug_progress_data;
}
