/*
 * The reel views' side of a machine's configuration: its reel sets (one, of the machine's reels, each stopped at
 * its first symbol until a spin says where; CurrentReelSet names the one shown) and, for each symbol, the name,
 * type and height in cells it is drawn by, its place on a reel strip, and an instance of its prefab.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Wellezo.Poker.Slots.Common.Model
{
    public partial class SlotMachineInfo
    {
        private List<ReelSet> reelSets;

        public class ReelSet
        {
            public int Index;
            public List<int> Stops;
        }

        public List<ReelSet> ReelSets
        {
            get
            {
                if (reelSets == null)
                {
                    reelSets = new List<ReelSet> { new ReelSet { Index = 0, Stops = new List<int>(new int[reels.Count]) } };
                }
                return reelSets;
            }
        }

        public int CurrentReelSet { get; set; }

        public partial class Symbol
        {
            /// <summary>
            /// The symbol's place on the reel strip it was taken from.
            /// </summary>
            public int Index;

            public string Name
            {
                get { return symbolName; }
            }

            public string Type
            {
                get { return symbolGroup; }
            }

            public int CellHeight
            {
                get { return height; }
            }

            public GameObject GetGameObject()
            {
                return World.PrefabManager.Instantiate(symbolName) as GameObject;
            }

            /// <summary>
            /// This symbol at a place on a reel strip.
            /// </summary>
            public Symbol At(int index)
            {
                Symbol placed = (Symbol)MemberwiseClone();
                placed.Index = index;
                return placed;
            }
        }
    }
}
