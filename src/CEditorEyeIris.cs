/*
 * Declares an empty, serializable Unity component with no fields or behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class CEditorEyeIris : MonoBehaviour
{
	
}
