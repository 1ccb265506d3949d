using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Screens
{
    public class BoundedSliderTracking : Behavior
    {
        public enum BoundingDirection
        {
            Horizontal = 0,
            Vertical = 1
        }

        public PokerBetSlider slider;
        public Transform sliderThumb;
        public Collider boundingCollider;
        public Collider[] myColliders;
        public BoundingDirection boundingDirection;

        private Transform myTransform;
        private float upperBound;
        private float lowerBound;
        private float[] upperDeltaPerCollider;
        private float[] lowerDeltaPerCollider;
        private bool boundsCalculated;

        public void Awake()
        {
        }

        public void Start()
        {
        }

        public void OnDestroy()
        {
        }

        private void CalculateBounds()
        {
        }

        private void HandleSliderChange(float sliderValue)
        {
        }

        private void CalculatePosition()
        {
        }
    }
}
