/*
 * Adds a private asset bundle field to the partial BongLantern class.
 */
using UnityEngine;
namespace BongLantern
{
    internal partial class BongLantern
    {
        private AssetBundle odinsbong;
    }
}
