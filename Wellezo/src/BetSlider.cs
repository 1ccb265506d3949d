/*
 * Animated chip-stack bet control. A slider thumb carries a stack of chip objects, with runway
 * light dots behind it and labels for the bet and the wallet. InitializeStack sets up the chips,
 * lights and slider from a max bet, scale, start depth, height, light count and start position.
 * After that, Update advances the thumb motion (interpolating, snapping, bouncing) and each
 * ChipData's fall, hide, sway and depth every frame. Input arrives through OnDragSlider,
 * Increment, OnRelease and OnChangeValue, which adjust MyBet and the labels. Queued taps are paced
 * by the tap and hold delays.
 */
using System;
using UnityEngine;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Utility;
using Wellezo.Poker.UI;

/// <summary>
/// A MonoBehaviour, so Unity calls Update and OnDestroy itself. Public fields come from the
/// inspector or from scripts holding a reference, such as CustomSlider and IncrementButton; private
/// fields are built at run time.
/// </summary>
public class BetSlider : MonoBehaviour
{
    /// <summary>
    /// A public const, so other classes can read the tap delay. As a const, its value is compiled
    /// into every class that uses it, so changing it means rebuilding those classes too.
    /// </summary>
    public const float MyTapDelayTime = 0.25f;
    /// <summary>
    /// Twice the tap delay: 0.5 seconds against 0.25 seconds.
    /// </summary>
    private const float MyHoldDelayTime = 0.5f;
    /// <summary>
    /// An interval of 0.005 seconds is shorter than one frame at 60 frames per second, which lasts
    /// about 0.0167 seconds.
    /// </summary>
    private const float MyDropTime = 0.005f;

    //Objects
    public GameObject MySliderGroup;
    public GameObject MySliderObject;
    public GameObject MyThumbGroup;
    /// <summary>
    /// Template for the chip objects; each ChipData wraps one GameObject together with its
    /// UISprite.
    /// </summary>
    public GameObject MyChipPrefab;
    /// <summary>
    /// Shows the bet, while MyWalletLabel shows the wallet.
    /// </summary>
    public UILabel MyBetLabel;

    /// <summary>
    /// Private and not serialized, so the array is null until code fills it. Each entry pairs a
    /// chip GameObject with its sprite, depth, and fall and sway state.
    /// </summary>
    private ChipData[] MyChips;

    //UIValues
    public int MyBet;
    public int MyChipStackValue;
    public bool ShowGhost;
    public UILabel MyWalletLabel;
    /// <summary>
    /// This and MyLightSpeed have the same float types as the cycles and speed parameters of
    /// AnimateLights.
    /// </summary>
    private float MyLightCycles;
    private float MyLightSpeed;
    /// <summary>
    /// Defaults to 1, the identity scale.
    /// </summary>
    public float MyLocalScale = 1;

    /// <summary>
    /// Backing store for the write-only MyMaxBet property.
    /// </summary>
    private int myMaxBet;

    //Modifiers
    public int MyBetTapValue;       //Value to Increase/decrease the current bet depending on bet amounts settings
    public int MyBetTaps;           //the number of taps to fire off (the tap queue)
    public float MyTapDelay;        //delay between taps as well

    /// <summary>
    /// Backing store for the write-only MySliderSize property.
    /// </summary>
    private float mySliderSize;     //Size of the slider
    /// <summary>
    /// Defaults to 0.3; InitializeStack also takes its own scale argument.
    /// </summary>
    public float MyChipScale = 0.3f;   //Scale of the chips

    public int MyChipCount;                 //number of chips

    public UILabel MySnapPositionsLabel;    //label showing the snap positions
    /// <summary>
    /// Snap positions are counted as an int here, while SnapToPosition takes a separate float
    /// tolerance.
    /// </summary>
    public int MySnapCount;                 //Number of snap positions along the thumb height

    private bool isInterping;               //is the slider interping to position?
    private bool isHolding;                 //are we holding down the slider button?
    /// <summary>
    /// Private run-time timer. For comparison, MyHoldDelayTime is 0.5 seconds and MyTapDelayTime is
    /// 0.25 seconds.
    /// </summary>
    private float MyHoldDelay;              //the delay between taps when holding down the slider button
    /// <summary>
    /// The target of the thumb's motion, which isInterping and InterpToPosition also refer to.
    /// </summary>
    private float MyInterpTargetPosition;   //the target position of the thumb

    /// <summary>
    /// Public and false until something sets it, so other scripts can check whether the slider has
    /// started.
    /// </summary>
    public bool Started = false;
    
    //bounce
    private bool DoBounce = false;          //do one bounce when called to do one bounce
    /// <summary>
    /// BounceSlider takes its bounce value by ref, so it can update a value like this one in place
    /// in the caller.
    /// </summary>
    private float MyBouncePosition;         //notion of the thumb's position in the bounce

    //drop
    public float MyDropTimer = 0;           //The timer for chip drops
    /// <summary>
    /// MyDropTimer and this index are public, so they show in the inspector. DropChips receives the
    /// timer by ref, so it can advance the caller's MyDropTimer directly.
    /// </summary>
    public int MyLastDroppedChip = 0;       //index of the last chip to drop

    /// <summary>
    /// A class-wide switch; each ChipData also keeps its own private isSwaying flag.
    /// </summary>
    private bool isSwayable;      //is swaying on?
    private float MyScaleHover;             //mouse/touch hovering over up and down buttons

    /// <summary>
    /// Starts false.
    /// </summary>
    public bool isOver = false;             //mouse/touch hovering over "slide me" handle
    
    //Background Dots
    public GameObject MyRunwayDot;          //background dots sprite
    /// <summary>
    /// Private and built at run time. BuildRunwayLights takes the starting depth for these dots,
    /// and InitializeStack takes their count.
    /// </summary>
    private BetSliderRunwayLight[] MyLights; //collection of background dots

    /// <summary>
    /// Sets the max bet.
    /// </summary>
    public int MyMaxBet
    {
        // No getter, so the max bet can be set but not read back through this property;
        // InitializeStack also receives a max bet.
        set
        {
        }
    }

    /// <summary>
    /// Sets the size of the slider.
    /// </summary>
    public float MySliderSize
    {
        // Write-only, like the other size and position properties here.
        set
        {
        }
    }

    /// <summary>
    /// Sets the actual slider position.
    /// </summary>
    public float MySliderActualPosition
    {
        // One of three write-only position setters on different scales: actual, absolute and
        // normalized.
        set
        {
        }
    }

    /// <summary>
    /// Sets the slider absolute position where 0 is bottom and 1 is top.
    /// </summary>
    public float MySliderAbsolutePosition
    {
        // For example, 0.5 is the middle of the slider.
        set
        {
        }
    }

    /// <summary>
    /// Sets the slider positionNormalized which is absolutePosition multiplied by thumb size
    /// </summary>
    public float MySliderPositionNormalized
    {
        // Example: an absolute position of 0.25 with a thumb size of 40 gives 0.25 × 40 = 10.
        set
        {
        }
    }

    /// <summary>
    /// Respond to dragging: update the bet and walletsizes.
    /// </summary>
    public void OnDragSlider()
    {
    }

    /// <summary>
    /// Increment
    /// </summary>
    /// <param name="isPressed">If set to <c>true</c> is pressed.</param>
    /// <param name="touchPosition">Touch position.</param>
    public void Increment(bool isPressed, float touchPosition)
    {
    }
    /// <summary>
    /// Handle sending a tap for OnRelease events.
    /// </summary>
    public void OnRelease()
    {
    }

    /// <summary>
    /// Interps to position.
    /// </summary>
    public void InterpToPosition()
    {
    }

    /// <summary>
    /// Private per-frame helper. It gets the frame's delta time and the slider position as
    /// arguments, just as ChipData.UpdateChip gets delta time and slider height.
    /// </summary>
    private void UpdateChips(ChipData[] chips, float deltaTime, float sliderPosition)
    {
    }

    // Update is called once per frame

    /// <summary>
    /// Update thumb and chips
    /// </summary>
    private void Update()
    {
    }

    /// <summary>
    /// Clean up
    /// </summary>
    public void OnDestroy()
    {
    }

    /// <summary>
    /// Snaps to position.
    /// </summary>
    public void SnapToPosition(float tollerance)
    {
    }

    /// <summary>
    /// Fires off when the UISlider Gets Changed
    /// </summary>
    public void OnChangeValue()
    {
    }

    /// <summary>
    /// Update the thumb wallet label.
    /// </summary>
    private void UpdateLabels()
    {
    }

    /// <summary>
    /// All things bounce related
    /// </summary>
    /// <param name="chip">Chip.</param>
    /// <param name="decay">Decay.</param>
    /// <param name="scale">Scale.</param>
    /// <param name="bounce">Bounce.</param>
    private void BounceSlider(ChipData chip, float decay, float scale, ref float bounce)
    {
    }

    /// <summary>
    /// Used to iniatilize the bounce
    /// </summary>
    private void StartBounce()
    {
    }

    /// <summary>
    /// All things chip dropping related
    /// </summary>
    /// <param name="chips">Chips.</param>
    /// <param name="sliderHeight">Slider height.</param>
    /// <param name="deltaTime">Delta time.</param>
    /// <param name="dropTimer">Drop timer.</param>
    private void DropChips(ChipData[] chips, float sliderHeight, float deltaTime, ref float dropTimer)
    {
    }

    /// <summary>
    /// All things chip hiding related
    /// </summary>
    /// <param name="chips">Chips.</param>
    /// <param name="sliderHeight">Slider height.</param>	
    private void HideChips(ChipData[] chips, float sliderHeight)
    {
    }

    /// <summary>
    /// Sways the chips.
    /// </summary>
    /// <param name="chips">Chips.</param>
    /// <param name="sliderHeight">Slider height.</param>
    private void SwayChips(ChipData[] chips, float sliderHeight)
    {
    }

    /// <summary>
    /// Animates the lights.
    /// </summary>
    /// <param name="cycles">Cycles.</param>
    /// <param name="speed">Speed.</param>
    private void AnimateLights(float cycles, float speed)
    {
    }

    /// <summary>
    /// Sets the scale target for any bouncable chip
    /// </summary>
    /// <param name="chips">Chips.</param>
    /// <param name="droppedChip">Dropped chip.</param>
    /// <param name="sliderHeight">Slider height.</param>
    private void SetScaleTarget(ChipData[] chips, int droppedChip, float sliderHeight)
    {
    }


    /// <summary>
    /// Builds the runway lights
    /// </summary>
    /// <param name="zStart">The starting depth for the lights</param>
    public void BuildRunwayLights(int zStart)
    {
    }

    /// <summary>
    /// Initialize all chipData objects.  Also does some slider control initialization, chip settings, consts etc
    /// </summary>
    /// <param name="maxBet">Max bet.</param>
    /// <param name="scale">Scale.</param>
    /// <param name="depthStart">Depth start.</param>
    /// <param name="height">Height.</param>
    /// <param name="numLights">Number lights.</param>
    /// <param name="initalSliderLocation">Inital slider location.</param>
    public void InitializeStack(int maxBet, float scale, int depthStart, float height, int numLights, float initalSliderLocation)
    {
    }

    /// <summary>
    /// data representation of a chip
    /// </summary>
    public class ChipData
    {
        //Object References
        public GameObject MyGameObject;
        /// <summary>
        /// The chip's NGUI sprite, passed to the constructor together with the chip's GameObject.
        /// </summary>
        public UISprite MyChipSprite;

        /// <summary>
        /// Depth from top to bottom
        /// </summary>
        public int MyIndex;

        /// <summary>
        /// Current world depth
        /// </summary>
        public int MyDepth;

        /// <summary>
        /// The current height of this chip in the stack
        /// </summary>
        public float MyCurrentHeight;

        /// <summary>
        /// The height of one chip
        /// </summary>
        public float MyThumbHeight;


        //Behaviorial Flags
        public bool isStartingToFall = false;       //is it starting its fall/drop
        /// <summary>
        /// A new chip starts with both falling flags false and isResting true, so it begins at
        /// rest.
        /// </summary>
        public bool isFalling = false;              //is it falling
        public bool isResting = true;               //has it finished falling

        /// <summary>
        /// The height where the chip comes to rest, separate from MyCurrentHeight, where it is now,
        /// and MyFallStartHeight, where a drop begins.
        /// </summary>
        public float MyRestHeight;      //Where it will end up on the slider at rest
        /// <summary>
        /// Drop takes a height argument, so a fall can start from the top of the stack.
        /// </summary>
        public float MyFallStartHeight; //The height that the drop starts


        //Chip values
        private float MyFallSpeed = 0;      //Falling speed of a particular chip
        /// <summary>
        /// Defaults to 0.5, the same as the constructor's optional fallingSpeed argument, so
        /// leaving that argument out gives the same value either way.
        /// </summary>
        public float MyFallingSpeed = 0.5f; //Falling speed of a particular chip
        /// <summary>
        /// Private to ChipData, so only its own methods, such as StartSway and FreezeSway, can
        /// change it; BetSlider cannot.
        /// </summary>
        private bool isSwaying;            //is it swaying
        /// <summary>
        /// Starts at 0, so a new sway begins from no movement and eases in.
        /// </summary>
        private float MySwayEaseIn = 0;     //Sway easing in to ease in to a sway
        /// <summary>
        /// Sway takes an amount by ref, so it can change the caller's value in place.
        /// </summary>
        public float MySwayAmount;          //how much does it sway
        public float MySwayTimeOffset;      //a random time offset.  gets set on initialization
        public float MySwayPosition;        //used to get a sway position from -1 to 1
        private float MyTimePhase = 0;      //used to easeout swaying

        public float MyxOriginalPosition;   //resting position of chip to stack across
        public float MyxOffsetPosition;     //The offset to pre position it correctly as it stacks

        /// <summary>
        /// Initializes a new instance of the <see cref="ChipData"/> class.
        /// </summary>
        /// <param name="gameObject">Game object.</param>
        /// <param name="index">Index.</param>
        /// <param name="depth">Depth.</param>
        /// <param name="chipSprite">Chip sprite.</param>
        /// <param name="restHeight">Rest height.</param>
        /// <param name="localScale">Local scale.</param>
        /// <param name="fallingSpeed">Falling speed.</param>
        public ChipData(GameObject gameObject, int index, int depth, UISprite chipSprite, float restHeight, float localScale, float fallingSpeed = 0.5f)
        {
        }

        /// <summary>
        /// Make this chip start falling
        /// </summary>
        /// <param name="height">What's the height of the chip, used to make sure chip starts falling at the top</param>
        public void Drop(float height)
        {
        }

        /// <summary>
        /// Make the Chip fall
        /// </summary>
        /// <param name="deltaTime">Delta time.</param>
        public void Fall(float deltaTime)
        {
        }

        /// <summary>
        /// Hides myself behind the slider
        /// </summary>
        /// <param name="height">Height of the slider</param>
        public void Hide(float height)
        {
        }

        /// <summary>
        /// Check my depth and update myself if changed
        /// </summary>
        public void CheckDepth()
        {
        }

        /// <summary>
        /// Main update call.
        /// </summary>
        /// <param name="deltaTime">Delta time.</param>
        /// <param name="sliderHeight">Slider height.</param>
        public void UpdateChip(float deltaTime, float sliderHeight)
        {
        }

        /// <summary>
        /// start the X swaying of the chip
        /// </summary>
        /// <param name="timeOffset">Time offset.</param>
        /// <param name="amount">Amount.</param>
        public void StartSway(float timeOffset, float amount)
        {
        }

        /// <summary>
        /// All sway related
        /// </summary>
        /// <param name="deltaTime">Delta time.</param>
        /// <param name="sliderHeight">Slider height.</param>
        /// <param name="range">Range.</param>
        /// <param name="amount">Amount.</param>
        public void Sway(float deltaTime, float sliderHeight, float range, ref float amount)
        {
        }

        /// <summary>
        /// Freezes the sway.
        /// </summary>
        public void FreezeSway()
        {
        }
    }
}
