/*
 * An empty component with no fields or methods.
 */
using UnityEngine;
using System.Collections;

public class AudioManager : MonoBehaviour
{

}
