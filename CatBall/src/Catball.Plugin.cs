/*
 * Gives the partial Catball class its plug-in identity strings and a private asset bundle field.
 */
using UnityEngine;

namespace CatBall
{
    internal partial class Catball
    {
        public const string PluginGUID = "CatBall.CatBall";
        public const string PluginName = "CatBall";
        public const string PluginVersion = "1.0.0";
        private AssetBundle ball;
    }
}
