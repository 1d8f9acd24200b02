// Stand-in for Unity's UnityEngine.LayerMask (the engine is not here). The layer table is fixed:
// Unity's built-in layers plus the user layers the game's scenes define (Ball, Flag, Pole,
// CanvasParticle at 8..11).
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] s_Names = new string[32];

        static LayerMask()
        {
            s_Names[0] = "Default"; s_Names[1] = "TransparentFX"; s_Names[2] = "Ignore Raycast";
            s_Names[4] = "Water"; s_Names[5] = "UI";
            s_Names[8] = "Ball"; s_Names[9] = "Flag"; s_Names[10] = "Pole"; s_Names[11] = "CanvasParticle";
        }

        int m_Mask;

        public int value { get => m_Mask; set => m_Mask = value; }

        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

        // -1 for a name that is not a layer.
        public static int NameToLayer(string layerName) => layerName == null ? -1 : Array.IndexOf(s_Names, layerName);
    }
}
