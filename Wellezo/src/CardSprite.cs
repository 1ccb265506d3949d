/*
 * Draws one playing card from NGUI sprites. SetCard picks sprite names and colors from the card's
 * suit and rank, with separate paths for jokers, face cards, aces and the remaining cards.
 * SetStartingDepth stacks the card's widgets from a base depth, and other methods reset alpha,
 * play the flip clips and switch the front on or off through the toggle. SetStartingDepth must run
 * before SetCard, because it creates the extraWidgetDepthDeltas array that SetCard reads. Sprite
 * names come from SpriteName member names, so the atlas must contain a sprite for each member
 * used.
 */
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.Table;
using UnityEngine;



public class CardSprite : Behavior
{
    public int numDepths;

    #region Card Animation
    /// <summary>
    /// Clip names passed to the legacy animation component by the two flip methods; the card's
    /// Animation must hold clips with exactly these names.
    /// </summary>
    public const string CardFlipAnimationName = "CardFlip";
    public const string ReverseCardFlipAnimationName = "CardFlipReverse";
    #endregion
    #region Card Sprite Reference Objects
    /// <summary>
    /// Included in ResetAlpha but not in SetStartingDepth, so its depth stays as authored.
    /// </summary>
    public UISprite cardBackObject;
    public UISprite largeBackgroundObject;
    /// <summary>
    /// The per-sprite depth deltas start at 0 and are never reassigned in this class, so
    /// SetStartingDepth puts each of these sprites at the starting depth itself.
    /// </summary>
    int largeBackgroundObjectDepthDelta = 0;
    public UISprite cornerRankObject;
    int cornerRankObjectDepthDelta = 0;
    public UISprite cornerSuitObject;
    int cornerSuitObjectDepthDelta = 0;
    public UISprite largeBasicObject;
    int largeBasicObjectDepthDelta = 0;
    public UISprite largeFaceObject;
    int largeFaceObjectDepthDelta = 0;
    public UIWidget[] extraWidgets;
    /// <summary>
    /// Filled by the first SetStartingDepth call with each extra widget's depth at that moment, then
    /// added back in SetCard.
    /// </summary>
    int[] extraWidgetDepthDeltas;
    int extraWidgetStartingDepth;
    #endregion
    #region Card Front Toggle
    public Wellezo.Casino.Unity.UI.ToggleObjects cardFrontToggle;
    #endregion
    #region Card Root Object and Definition
    public GameObject rootCard;

    /// <summary>
    /// Holds the last card passed to SetCard, which is the only writer.
    /// </summary>
    private Wellezo.Casino.Platform.Card currentCard;
    public Wellezo.Casino.Platform.Card cardDefinition
    {
        private set
        {
            currentCard = value;
        }
        get
        {
            return currentCard;
        }
    }

    #endregion

    #region Sprites Enum Properties
    /// <summary>
    /// Member names double as sprite names through ToString, so renaming a member changes which
    /// atlas sprite is looked up; One to Ace are used for the corner rank.
    /// </summary>
    private enum SpriteName
    {
        CornerClub,
        CornerDiamond,
        CornerHeart,
        CornerSpade,
        LargeClub,
        LargeDiamond,
        LargeHeart,
        LargeSpade,
        JackOfClubs,
        JackOfDiamonds,
        JackOfHearts,
        JackOfSpades,
        QueenOfClubs,
        QueenOfDiamonds,
        QueenOfHearts,
        QueenOfSpades,
        KingOfClubs,
        KingOfDiamonds,
        KingOfHearts,
        KingOfSpades,
        AceOfClubs,
        AceOfDiamonds,
        AceOfHearts,
        AceOfSpades,
        One,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven,
        Eight,
        Nine,
        Ten,
        Jack,
        Queen,
        King,
        Ace,
    }
    #endregion

    #region Awake Method
    void Awake()
    {
    }
    #endregion

    #region Alpha
    /// <summary>
    /// Sets only alpha back to 1 on each assigned sprite and keeps its color; extra widgets are not
    /// touched.
    /// </summary>
    public void ResetAlpha()
    {
        if (cardBackObject != null)
        {
            this.ResetAlpha(cardBackObject);
        }

        if (largeBackgroundObject != null)
        {
            this.ResetAlpha(largeBackgroundObject);
        }

        if (cornerRankObject != null)
        {
            this.ResetAlpha(cornerRankObject);
        }

        if (cornerSuitObject != null)
        {
            this.ResetAlpha(cornerSuitObject);
        }

        if (largeBasicObject != null)
        {
            this.ResetAlpha(largeBasicObject);
        }

        if (largeFaceObject != null)
        {
            this.ResetAlpha(largeFaceObject);
        }
    }

    private void ResetAlpha(UISprite sprite)
    {
        // Color is a struct, so the modified copy must be written back for the change to reach the
        // sprite.
        Color color = sprite.color;
        color.a = 1f;
        sprite.color = color;
    }
    #endregion

    #region Setters
    /// <summary>
    /// Null checks guard only some sprites. largeBasicObject and largeFaceObject are used without a
    /// check on the joker, face and ace paths, so prefabs that reach those paths must assign them.
    /// </summary>
    public void SetCard(Wellezo.Casino.Platform.Card cardDefinition)
    {
        this.cardDefinition = cardDefinition;

        // Jokers get a background twice the sprite's native width and height; other cards use the
        // native size.
        int widthMultiplier = cardDefinition.IsJoker ? 2 : 1;
        int heightMultiplier = cardDefinition.IsJoker ? 2 : 1;

        // Hearts and diamonds take the red tint, and clubs and spades the dark tint, used across
        // this class.
        bool isRed = cardDefinition.IsHeart || cardDefinition.IsDiamond;

        // The corner suit sprite comes from the first matching suit flag; a card with no suit flag
        // leaves it unchanged.
        if (cornerSuitObject != null)
        {
            if (cardDefinition.IsClub)
            {
                this.SetColorSprite(cornerSuitObject, SpriteName.CornerClub, isRed);
            }
            else if (cardDefinition.IsDiamond)
            {
                this.SetColorSprite(cornerSuitObject, SpriteName.CornerDiamond, isRed);
            }
            else if (cardDefinition.IsHeart)
            {
                this.SetColorSprite(cornerSuitObject, SpriteName.CornerHeart, isRed);
            }
            else if (cardDefinition.IsSpade)
            {
                this.SetColorSprite(cornerSuitObject, SpriteName.CornerSpade,isRed);
            }
        }

        // The background comes from the dealer card's animation file name and is skipped when the
        // card has no dealer card.
        if (largeBackgroundObject != null && cardDefinition.DealerCard != null)
        {
            largeBackgroundObject.spriteName = cardDefinition.DealerCard.AnimationFileName;
            largeBackgroundObject.width = largeBackgroundObject.spriteWidth * widthMultiplier;
            largeBackgroundObject.height = largeBackgroundObject.spriteHeight * heightMultiplier;
        }

        // Branches are tested in order, so a joker never reaches the face or ace paths.
        if (cardDefinition.IsJoker)
        {
            // Jokers use the JokerCoin sprite directly and keep the sprite's current color.
            this.largeBasicObject.spriteName = "JokerCoin";
        }
        else if (cardDefinition.IsFace)
        {
            this.SetRank(cardDefinition, isRed);
            // Set according to suit.
            if (cardDefinition.IsClub)
            {
                // On face cards the large suit goes on largeBasicObject, while the figure goes on
                // largeFaceObject through the rank setters below.
                this.SetSprite(largeBasicObject, SpriteName.LargeClub, new Color(0x22/255.0f, 0x22/255.0f, 0x22/255.0f, 1f));
            }
            else if (cardDefinition.IsDiamond)
            {
                this.SetSprite(largeBasicObject, SpriteName.LargeDiamond, new Color(0xD3/255.0f, 0x65/255.0f, 0x65/255.0f, 1f));
            }
            else if (cardDefinition.IsHeart)
            {
                this.SetSprite(largeBasicObject, SpriteName.LargeHeart, new Color(0xD3/255.0f, 0x65/255.0f, 0x65/255.0f, 1f));
            }
            else if (cardDefinition.IsSpade)
            {
                this.SetSprite(largeBasicObject, SpriteName.LargeSpade, new Color(0x22/255.0f, 0x22/255.0f, 0x22/255.0f, 1f));
            }

            // Set according to rank.
            if (cardDefinition.IsJack)
            {
                this.SetJackSprite(cardDefinition);
            }
            else if (cardDefinition.IsQueen)
            {
                this.SetQueenSprite(cardDefinition);
            }
            else if (cardDefinition.IsKing)
            {
                this.SetKingSprite(cardDefinition);
            }
        }
        else if (cardDefinition.IsAce)
        {
            // Aces take the corner rank, then the AceOf sprite for their suit on largeFaceObject.
            this.SetRank(cardDefinition, isRed);
            this.SetLargeSuitSprite(cardDefinition);
            // Ace Central Spites available.
            if (cardDefinition.IsClub)
            {
                this.SetColorSprite(largeFaceObject, SpriteName.AceOfClubs,isRed);
            }
            else if (cardDefinition.IsDiamond)
            {
                this.SetColorSprite(largeFaceObject, SpriteName.AceOfDiamonds,isRed);
            }
            else if (cardDefinition.IsHeart)
            {
                this.SetColorSprite(largeFaceObject, SpriteName.AceOfHearts,isRed);
            }
            else if (cardDefinition.IsSpade)
            {
                this.SetColorSprite(largeFaceObject, SpriteName.AceOfSpades,isRed);
            }
        }
        else
        {
            // Remaining cards show the corner rank and the large suit sprite for their suit.
            this.SetRank(cardDefinition, isRed);
            this.SetLargeSuitSprite(cardDefinition);
        }

        // Adds each widget's saved depth onto the slot SetStartingDepth gave it. Example: after
        // SetStartingDepth(100) with extra widgets at depths 3 and 5, they sit at 100 and 101, and
        // this loop moves them to 103 and 106.
        for (int extraWidgetIndex = 0; extraWidgetIndex < extraWidgets.Length; extraWidgetIndex++)
        {
            extraWidgets[extraWidgetIndex].depth = extraWidgetStartingDepth + extraWidgetIndex + extraWidgetDepthDeltas[extraWidgetIndex];
        }
    }

    /// <summary>
    /// Picks the corner rank sprite by testing rank flags from Ace downward; a card matching none
    /// of Ace to Two gets One.
    /// </summary>
    private void SetRank(Wellezo.Casino.Platform.Card cardDefinition, bool isRed)
    {
        if (this.cornerRankObject != null)
        {
            if (cardDefinition.IsAce)
            {
                this.SetColorSprite(cornerRankObject, SpriteName.Ace,isRed);
            }
            else if (cardDefinition.IsKing)
            {
                this.SetColorSprite(cornerRankObject, SpriteName.King,isRed);
            }
            else if (cardDefinition.IsQueen)
            {
                this.SetColorSprite(cornerRankObject, SpriteName.Queen,isRed);
            }
            else if (cardDefinition.IsJack)
            {
                this.SetColorSprite(cornerRankObject, SpriteName.Jack,isRed);
            }
            else if (cardDefinition.IsTen)
            {
                this.SetColorSprite(cornerRankObject, SpriteName.Ten,isRed);
            }
            else if (cardDefinition.IsNine)
            {
                this.SetColorSprite(cornerRankObject, SpriteName.Nine,isRed);
            }
            else if (cardDefinition.IsEight)
            {
                this.SetColorSprite(cornerRankObject, SpriteName.Eight,isRed);
            }
            else if (cardDefinition.IsSeven)
            {
                this.SetColorSprite(cornerRankObject, SpriteName.Seven,isRed);
            }
            else if (cardDefinition.IsSix)
            {
                this.SetColorSprite(cornerRankObject, SpriteName.Six,isRed);
            }
            else if (cardDefinition.IsFive)
            {
                this.SetColorSprite(cornerRankObject, SpriteName.Five,isRed);
            }
            else if (cardDefinition.IsFour)
            {
                this.SetColorSprite(cornerRankObject, SpriteName.Four,isRed);
            }
            else if (cardDefinition.IsThree)
            {
                this.SetColorSprite(cornerRankObject, SpriteName.Three,isRed);
            }
            else if (cardDefinition.IsTwo)
            {
                this.SetColorSprite(cornerRankObject, SpriteName.Two,isRed);
            }
            else
            {
                this.SetColorSprite(cornerRankObject, SpriteName.One,isRed);
            }
        }
    }

    /// <summary>
    /// For aces the large sprite is the AceOf sprite for the suit; for other cards it is the large
    /// suit symbol. The method does nothing when largeFaceObject is not assigned.
    /// </summary>
    private void SetLargeSuitSprite(Wellezo.Casino.Platform.Card cardDefinition)
    {
        if (this.largeFaceObject != null)
        {
            if (cardDefinition.IsAce)
            {
                if (cardDefinition.IsClub)
                {
                    this.SetSprite(largeFaceObject, SpriteName.AceOfClubs, new Color(0x22/255.0f, 0x22/255.0f, 0x22/255.0f, 1f));
                }
                else if (cardDefinition.IsDiamond)
                {
                    this.SetSprite(largeFaceObject, SpriteName.AceOfDiamonds, new Color(0xD3/255.0f, 0x65/255.0f, 0x65/255.0f, 1f));
                }
                else if (cardDefinition.IsHeart)
                {
                    this.SetSprite(largeFaceObject, SpriteName.AceOfHearts, new Color(0xD3/255.0f, 0x65/255.0f, 0x65/255.0f, 1f));
                }
                else if (cardDefinition.IsSpade)
                {
                    this.SetSprite(largeFaceObject, SpriteName.AceOfSpades, new Color(0x22/255.0f, 0x22/255.0f, 0x22/255.0f, 1f));
                }
            }
            else if (cardDefinition.IsClub)
            {
                this.SetSprite(largeFaceObject, SpriteName.LargeClub, new Color(0x22/255.0f, 0x22/255.0f, 0x22/255.0f, 1f));
            }
            else if (cardDefinition.IsDiamond)
            {
                this.SetSprite(largeFaceObject, SpriteName.LargeDiamond, new Color(0xD3/255.0f, 0x65/255.0f, 0x65/255.0f, 1f));
            }
            else if (cardDefinition.IsHeart)
            {
                this.SetSprite(largeFaceObject, SpriteName.LargeHeart, new Color(0xD3/255.0f, 0x65/255.0f, 0x65/255.0f, 1f));
            }
            else if (cardDefinition.IsSpade)
            {
                this.SetSprite(largeFaceObject, SpriteName.LargeSpade, new Color(0x22/255.0f, 0x22/255.0f, 0x22/255.0f, 1f));
            }
        }
    }

    #region Jack, Queen, and King Setters
    /// <summary>
    /// The jack, queen and king setters share one pattern: choose the figure sprite for the suit,
    /// then tint it dark for clubs and spades and red for diamonds and hearts.
    /// </summary>
    private void SetJackSprite(Wellezo.Casino.Platform.Card cardDefinition)
    {
        if (this.largeFaceObject != null)
        {
            if (cardDefinition.IsClub)
            {
                this.SetSprite(largeFaceObject, SpriteName.JackOfClubs, new Color(0x22/255.0f, 0x22/255.0f, 0x22/255.0f, 1f));
            }
            else if (cardDefinition.IsDiamond)
            {
                this.SetSprite(largeFaceObject, SpriteName.JackOfDiamonds, new Color(0xD3/255.0f, 0x65/255.0f, 0x65/255.0f, 1f));
            }
            else if (cardDefinition.IsHeart)
            {
                this.SetSprite(largeFaceObject, SpriteName.JackOfHearts, new Color(0xD3/255.0f, 0x65/255.0f, 0x65/255.0f, 1f));
            }
            else if (cardDefinition.IsSpade)
            {
                this.SetSprite(largeFaceObject, SpriteName.JackOfSpades, new Color(0x22/255.0f, 0x22/255.0f, 0x22/255.0f, 1f));
            }
        }
    }
    private void SetQueenSprite(Wellezo.Casino.Platform.Card cardDefinition)
    {
        if (this.largeFaceObject != null)
        {
            if (cardDefinition.IsClub)
            {
                this.SetSprite(largeFaceObject, SpriteName.QueenOfClubs, new Color(0x22/255.0f, 0x22/255.0f, 0x22/255.0f, 1f));
            }
            else if (cardDefinition.IsDiamond)
            {
                this.SetSprite(largeFaceObject, SpriteName.QueenOfDiamonds, new Color(0xD3/255.0f, 0x65/255.0f, 0x65/255.0f, 1f));
            }
            else if (cardDefinition.IsHeart)
            {
                this.SetSprite(largeFaceObject, SpriteName.QueenOfHearts, new Color(0xD3/255.0f, 0x65/255.0f, 0x65/255.0f, 1f));
            }
            else if (cardDefinition.IsSpade)
            {
                this.SetSprite(largeFaceObject, SpriteName.QueenOfSpades, new Color(0x22/255.0f, 0x22/255.0f, 0x22/255.0f, 1f));
            }
        }
    }
    private void SetKingSprite(Wellezo.Casino.Platform.Card cardDefinition)
    {
        if (this.largeFaceObject != null)
        {
            if (cardDefinition.IsClub)
            {
                this.SetSprite(largeFaceObject, SpriteName.KingOfClubs, new Color(0x22/255.0f, 0x22/255.0f, 0x22/255.0f, 1f));
            }
            else if (cardDefinition.IsDiamond)
            {
                this.SetSprite(largeFaceObject, SpriteName.KingOfDiamonds, new Color(0xD3/255.0f, 0x65/255.0f, 0x65/255.0f, 1f));
            }
            else if (cardDefinition.IsHeart)
            {
                this.SetSprite(largeFaceObject, SpriteName.KingOfHearts, new Color(0xD3/255.0f, 0x65/255.0f, 0x65/255.0f, 1f));
            }
            else if (cardDefinition.IsSpade)
            {
                this.SetSprite(largeFaceObject, SpriteName.KingOfSpades, new Color(0x22/255.0f, 0x22/255.0f, 0x22/255.0f, 1f));
            }
        }
    }
    #endregion

    #region Sprite Setter Methods
    private void SetColorSprite(UISprite sprite, SpriteName spriteName, bool isRed)
    {
        // The tint depends only on isRed, not on the sprite: 0xD3, 0x65, 0x65 for red cards and
        // 0x22 on every channel for the rest, both opaque.
        this.SetSprite(sprite, spriteName, isRed ? new Color(0xD3/255.0f, 0x65/255.0f, 0x65/255.0f, 1f) : new Color(0x22/255.0f, 0x22/255.0f, 0x22/255.0f, 1f));
    }

    private void SetSprite(UISprite sprite, SpriteName spriteName, Color spriteColor)
    {
        // The enum member name is the sprite name, so SpriteName.CornerHeart looks up
        // "CornerHeart".
        sprite.spriteName = spriteName.ToString();
        sprite.color = spriteColor;
    }
    #endregion
    #endregion

    /// <summary>
    /// Lays out the card's widgets from startingCardDepth and, on the first call, records each extra
    /// widget's depth for SetCard to add later. It must run before SetCard, which needs the array created
    /// here.
    /// </summary>
    public void SetStartingDepth(int startingCardDepth)
    {
        if (largeBackgroundObject != null)
        {
            largeBackgroundObject.depth = startingCardDepth + largeBackgroundObjectDepthDelta;
        }

        if (cornerRankObject != null)
        {
            cornerRankObject.depth = startingCardDepth + cornerRankObjectDepthDelta;
        }

        if (cornerSuitObject != null)
        {
            cornerSuitObject.depth = startingCardDepth + cornerSuitObjectDepthDelta;
        }

        if (largeBasicObject != null)
        {
            largeBasicObject.depth = startingCardDepth + largeBasicObjectDepthDelta;
        }

        if (largeFaceObject != null)
        {
            largeFaceObject.depth = startingCardDepth + largeFaceObjectDepthDelta;
        }

        // Created on the first call only, so the saved depths are those the extra widgets had before
        // any layout.
        extraWidgetStartingDepth = startingCardDepth;
        bool recordDeltas = extraWidgetDepthDeltas == null;
        if (recordDeltas)
        {
            extraWidgetDepthDeltas = new int[extraWidgets.Length];
        }

        for (int extraWidgetIndex = 0; extraWidgetIndex < extraWidgets.Length; extraWidgetIndex++)
        {
            if (recordDeltas)
            {
                extraWidgetDepthDeltas[extraWidgetIndex] = extraWidgets[extraWidgetIndex].depth;
            }
            // Extra widgets get consecutive depths from the start depth, so with start 100,
            // widgets 0, 1 and 2 get 100, 101 and 102.
            extraWidgets[extraWidgetIndex].depth = startingCardDepth + extraWidgetIndex;
        }
    }

    #region Reveal Card Front Events

    public void PlayCardFlipAnimation()
    {
        // Uses the legacy Animation component on this GameObject, which must hold a clip named by
        // the constant.
        animation.Play(CardFlipAnimationName);
    }
    public void PlayCardFlipReverseAnimation()
    {
        animation.Play(ReverseCardFlipAnimationName);
    }
    #endregion

    #region Reveal Card Back Events
    public void ResetCardToFaceDown()
    {
        // Face-down and face-up only switch the front toggle off or on; no sprites or animations
        // change.
        cardFrontToggle.ToggleProperties(false);
    }
    public void SetCardToFaceUp()
    {
        cardFrontToggle.ToggleProperties(true);
    }
    #endregion
}
