/*
 * Declares an empty MonoBehaviour component with no fields, methods or messages.
 */
using UnityEngine;

public class FisherScript : MonoBehaviour
{
}
