/*
 * Empty MonoBehaviour declared in the ServiceManager namespace.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ServiceManager
{
    public class Test : MonoBehaviour
    {
    }
}
