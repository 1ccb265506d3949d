/*
 * Moves this object along one axis to follow the slider's thumb, while keeping each of its
 * colliders inside a bounding collider. Start subscribes to the slider and places the object once.
 * The first placement measures the bounds and how far each collider reaches from the object. Every
 * change after that clamps the thumb's position by those numbers.
 */
using UnityEngine;
using Wellezo.Casino.Unity;
using PokerBetSlider = Wellezo.Poker.UI.FineTunableSlider;

namespace Wellezo.Poker.UI.Screens
{
    public class BoundedSliderTracking : Behavior
    {
        public enum BoundingDirection
        {
            /// <summary>
            /// The values double as Vector3 axis indexes: 0 is x and 1 is y.
            /// </summary>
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
            myTransform = transform;
        }

        public void Start()
        {
            EventDelegate.Add(slider.onChange, OnSliderChange);
            HandleSliderChange(slider.value);
        }

        public void OnDestroy()
        {
            if (slider != null)
            {
                // Removes the same handler Start added, so a slider that outlives this object no
                // longer calls it.
                EventDelegate.Remove(slider.onChange, OnSliderChange);
            }
        }

        private void OnSliderChange()
        {
            HandleSliderChange(slider.value);
        }

        /// <summary>
        /// The bounding collider's ends along the direction, and how far each of my colliders reaches past my
        /// position towards either end.
        /// </summary>
        private void CalculateBounds()
        {
            // Each collider's reach is measured once, from where the object stands now. Later
            // moves reuse these offsets, which stay right only while the colliders move with the
            // object.
            int axis = (int)boundingDirection;
            float position = myTransform.position[axis];
            upperBound = boundingCollider.bounds.max[axis];
            lowerBound = boundingCollider.bounds.min[axis];
            upperDeltaPerCollider = new float[myColliders.Length];
            lowerDeltaPerCollider = new float[myColliders.Length];
            for (int i = 0; i < myColliders.Length; i++)
            {
                upperDeltaPerCollider[i] = myColliders[i].bounds.max[axis] - position;
                lowerDeltaPerCollider[i] = position - myColliders[i].bounds.min[axis];
            }
            boundsCalculated = true;
        }

        private void HandleSliderChange(float sliderValue)
        {
            if (!boundsCalculated)
            {
                CalculateBounds();
            }
            CalculatePosition();
        }

        /// <summary>
        /// I follow the slider's thumb along the direction, as far as my colliders stay within the bounding one.
        /// </summary>
        private void CalculatePosition()
        {
            int axis = (int)boundingDirection;
            float position = sliderThumb.position[axis];
            for (int i = 0; i < myColliders.Length; i++)
            {
                // E.g. with bounds 0 to 100 and a collider reaching 10 above and 5 below, a thumb
                // at 98 gives min(98, 90) = 90, then max(90, 5) = 90.
                position = Mathf.Min(position, upperBound - upperDeltaPerCollider[i]);
                position = Mathf.Max(position, lowerBound + lowerDeltaPerCollider[i]);
            }
            Vector3 moved = myTransform.position;
            moved[axis] = position;
            myTransform.position = moved;
        }
    }
}
