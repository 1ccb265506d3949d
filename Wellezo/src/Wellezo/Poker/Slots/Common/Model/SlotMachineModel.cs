/*
 * Loads the machine setup for a requested type and drives the join and spin cycle with the server.
 * SetMachineType starts an asynchronous feature fetch through a coroutine.
 * OnMachineInfoFeatureRetrieved parses the returned attributes into a SlotMachineInfo and raises
 * MachineTypeChanged; on failure it requests the default type once. JoinGame and Spin send
 * requests through slotsSession, using the loaded theme and the bet model's current bet. Join
 * replies arrive through OnJoinGameSuccess, which copies mode, spins left and bet from the stored
 * spin response before raising ReadyToSpin.
 */
using Wellezo.Casino.Utility;
using Wellezo.Poker.Slots.Common.Smartfox;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Request;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response;
using System.Collections.Generic;
using System;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Platform;
using Wellezo.Core.Util;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Poker.Slots.Common.Auth;
using Wellezo.Poker.Slots.Common.MachineInfoFeature;
using SpinResponse = Wellezo.Poker.Slots.Common.Smartfox.Packets.Response.SlotsSpin;

namespace Wellezo.Poker.Slots.Common.Model
{
    public class SlotMachineModel 
    {
        public const string LogChannel = "SlotsDebug";

        public delegate void PropertyChangedEventHandler<T>(T oldValue, T newValue);
        public delegate void UsagedChangedEventHandler(bool flag);
        public delegate void SpinInitiatedHandler();
        public delegate void ReadyToSpinHandler();
        public delegate void SpinStartingHandler();

        /// <summary>
        /// Every event starts with an empty delegate, so it can be raised without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler<SlotMachineInfo> MachineTypeChanged = delegate { };
        public event PropertyChangedEventHandler<List<PayLineModel>> PayLinesChanged = delegate { };
        public event PropertyChangedEventHandler<long> WinningsChanged = delegate { };
        public event SpinInitiatedHandler SpinInitiated = delegate { };
        public event ReadyToSpinHandler ReadyToSpin = delegate { };
        public event UsagedChangedEventHandler MachineUsageChanged = delegate { };
        public event SpinStartingHandler SpinStartingEvent = delegate { };

        public readonly Dictionary<string, SlotMachineInfo> machineTypes;
        public SlotMachineInfo currentMachineInfo { get; protected set; }
        public List<PayLineModel> payLines { get; protected set; }

        public string currentSpinMode { get; protected set; }
        public long bonusSpinsLeft { get; protected set; }

        public bool isInUse = false;

        public long runningTotal = 0;

        public SlotsSession slotsSession { get; protected set; }

        private bool isLoadingMachineInfo = false;
        private string requestedMachineType;

        public string gameId { get; protected set; }
        public string currentMachine { get; protected set; }
        public SpinResponse spinResponse;
        public long smartBet;
        public long winnings;

        public SlotMachineBetModel betModel { get; protected set; }

        /// <summary>
        /// The UI state machine of the machine shown, which links itself here, and the UI it shows
        /// its states in.
        /// </summary>
        public Wellezo.Poker.Slots.Common.UI.SlotsUIStateMachine stateMachine;
        public bool inFreeSpin;
        public readonly SlotsServerListener serverListener = new SlotsServerListener();

        public Wellezo.Poker.Slots.Common.UI.SlotsUIFSMManager gui
        {
            get { return stateMachine.fsmManager; }
        }

        public SpinResponse spinResponseReceived
        {
            get { return spinResponse; }
        }

        /// <summary>
        /// Works over the one slots session: its join and spin replies reach this model, and each
        /// machine loaded gives the bet model its bet steps.
        /// </summary>
        public SlotMachineModel()
        {
            betModel = new SlotMachineBetModel();
            slotsSession = SlotsSession.Instance;
            slotsSession.joinGameSuccess += OnJoinGameSuccess;
            slotsSession.spinSuccess += OnSpinResponseReceived;
            MachineTypeChanged += delegate(SlotMachineInfo oldValue, SlotMachineInfo newValue)
            {
                betModel.SetBetIncrements(newValue.betIncrements);
            };
            MachineTypeChanged += GameInfo.Type.Set;
        }

        public void SetMachineType(string type)
        {
            ChangeMachineType(type);
        }

        private void ChangeMachineType(string type)
        {
            // requestedMachineType is overwritten even when GetMachineInfo then drops the call
            // because a load is in flight. The failure handler therefore compares against the most
            // recent request, not necessarily the one that failed.
            requestedMachineType = type;
            GetMachineInfo(type);
        }

        protected void SetPayLines(List<List<int>> payLines)
        {
            List<PayLineModel> oldValue = this.payLines;
            List<PayLineModel> newValue = new List<PayLineModel>();
            foreach (List<int> nodes in payLines)
            {
                newValue.Add(new PayLineModel(nodes));
            }
            this.payLines = newValue;
            PayLinesChanged(oldValue, newValue);
        }

        public void SpinStarting()
        {
            string spinProp = "SlotsSpin";

            // Before SpinStartingEvent fires, the model itself is sent through Messenger under the
            // "SlotsSpin" key together with the value 4.
            Messenger<SlotMachineModel, int>.SendMessage(spinProp, this, 4);

            SpinStartingEvent();

        }

        public void InUse(bool flag)
        {
            isInUse = flag;
            MachineUsageChanged(flag);
        }

        private void GetMachineInfo(string machineType)
        {
            // Only one feature fetch runs at a time. Calls made while one is pending are ignored,
            // not queued.
            if (isLoadingMachineInfo) 
            {
                return;
            }

            isLoadingMachineInfo = true;
            string featureName = machineType;
            // An unknown type is swapped for the default name before fetching. When machineTypes
            // is null, the requested name is used as is.
            if (machineTypes != null && !machineTypes.ContainsKey(machineType))
            {
                featureName = SlotMachineInfo.MachineTypeDefault;
            }
            // The machine's setup comes from the machine info feature, which holds it as its
            // attributes once fetched.
            CasinoApp.Instance.features.Request<SlotsMachineInfoFeature>(SlotsMachineInfoFeature.Name, delegate(Feature feature, string name, bool successful)
            {
                ((SlotsMachineInfoFeature)feature).GetMachineInfo(featureName, delegate(JSONDictionary machineData)
                {
                    OnMachineInfoFeatureRetrieved(feature, featureName, machineData != null);
                });
            });
        }

        public void OnMachineInfoFeatureRetrieved(Feature feature, string name, bool successful)
        {
            // The flag is cleared first so that the fallback request for the default type further
            // down is not blocked by the guard in GetMachineInfo.
            isLoadingMachineInfo = false;
            if (successful)
            {
                if (feature.attributes.ContainsKey("payLines"))
                {
                    List<List<int>> payLines = new List<List<int>>();

                    // The attribute must be a list of lists of strings, and any other element type
                    // throws on the casts. For example, [["1","1","1"],["0","0","0"]] becomes the
                    // two paylines [1,1,1] and [0,0,0].
                    List<object> paylineList = (List<object>)feature.attributes["payLines"];

                    int count = paylineList.Count;

                    for (int i = 0; i < count; ++i)
                    {
                        // There's a bunch of paylines
                        List<int> payLine = new List<int>();

                        List<object> paylineEntry = (List<object>)paylineList[i];

                        int paylineCount = paylineEntry.Count;

                        for (int j = 0; j < paylineCount; ++j)
                        {
                            payLine.Add(Int32.Parse((string)paylineEntry[j]));
                        }

                        payLines.Add(payLine);
                    }

                    SetPayLines(payLines);

                }
                else
                {
                    SetPayLines(new List<List<int>>());
                }

                // The whole attribute set goes to OnMachineInfoRetrieved, which builds the
                // SlotMachineInfo and publishes it.
                JSONDictionary machineData = feature.attributes;
                OnMachineInfoRetrieved(machineData);
            }
            else
            {
                // Any type other than the default falls through to a single request for the
                // default type. Only a failure of the default itself ends here with diagnostics.
                if (requestedMachineType == SlotMachineInfo.MachineTypeDefault)
                {
                    // Cannot load the default machine! Just to be sure
                    // we don't get into a recursion loop, let's log some 
                    // information and return.
                    var game = GameObject.FindObjectOfType<Game>();
                    if (game != null)
                    {
                        var provider = game.contextProvider;

                        this.CtxError("_opened ", provider.IsOpened);
                        this.CtxError("_active ", provider.IsActive);
                        this.CtxError("_exist ", provider.DoesContextExist);

                        // Walks the stored poker context data from context to attributes to args,
                        // logging each level that exists and stopping at the first null.
                        var state = game.Features.GetState(CorePokerContext.POKER_CONTEXT_DATA);
                        if (state != null)
                        {
                            this.CtxError("pCtxState != null");
                            if (state.data != null)
                            {
                                this.CtxError("pCtxData != null");
                                if (state.data.keyValues != null)
                                {
                                    JSONDictionary data = state.data.keyValues;
                                    JSONDictionary ctx = data.GetDictionary("context");
                                    if (ctx != null)
                                    {
                                        this.CtxError("ctx != null");
                                        this.CtxError("ctx:", ctx.ToString());
                                        JSONDictionary attrs = ctx.GetDictionary("attributes");
                                        if (attrs != null)
                                        {
                                            this.CtxError("attrs != null");
                                            this.CtxError("attrs:", attrs.ToString());
                                            JSONDictionary args = attrs.GetDictionary("args");
                                            if (args != null)
                                            {
                                                this.CtxError("args != null");
                                                this.CtxError("args:", args.ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    return;
                }
                ChangeMachineType(SlotMachineInfo.MachineTypeDefault);
            }
        }

        private void OnMachineInfoRetrieved(JSONDictionary machineData)
        {
            // The attributes are shallow-copied into a new dictionary before wrapping, so the
            // parse works on its own top-level dictionary rather than the feature's
            // JSONDictionary.
            CheckableDictionary gameData = new CheckableDictionary(new Dictionary<string, object>(machineData));
            SlotMachineInfo machineInfo = new SlotMachineInfo(gameData);
            ApplyNewMachineInfo(machineInfo);
        }

        private void ApplyNewMachineInfo(SlotMachineInfo machineInfo)
        {
            // Subscribers receive the previous info, which is null on the first load, and the new
            // one.
            SlotMachineInfo oldValue = currentMachineInfo;
            currentMachineInfo = machineInfo;
            MachineTypeChanged(oldValue, machineInfo);
        }

        public void JoinGame()
        {
            // Requires a loaded currentMachineInfo. Its themeName is the theme sent to the server,
            // and the session also stores it as machineTheme.
            slotsSession.JoinGame(slotsSession.roomId, this.currentMachineInfo.themeName);
        }
        
        public void OnJoinGameSuccess(string gameId, string currentMachine, long smartBet)
        {
            this.gameId = gameId;
            this.currentMachine = currentMachine;
            this.smartBet = smartBet;
            // UpdateSpinMode reads spinResponse; before the first spin of a game the bet starts
            // at the smart bet the server gives.
            if (this.spinResponse == null)
            {
                betModel.SetSmartBet(smartBet);
            }
            else
            {
                UpdateSpinMode();
            }
            ReadyToSpin();
        }

        public void Spin()
        {
            // SpinInitiated is raised right after the request is sent, before any reply arrives.
            slotsSession.Spin(slotsSession.roomId, this.gameId, this.betModel.betAmount);
            SpinInitiated();
        }
        
        private void OnSpinResponseReceived(SpinResponse spinResponse)
        {
            this.spinResponse = spinResponse;
            serverListener.gameState = spinResponse.winState;
            UpdateSpinMode();
            AddWinnings(spinResponse.payout);
            SpinInitiated();
        }

        public void UpdateSpinMode()
        {
            // Copies the server's mode and remaining bonus spins. It then passes the bet the
            // server reports to betModel.AdjustBet.
            this.currentSpinMode = this.spinResponse.mode;
            this.bonusSpinsLeft = this.spinResponse.spinsLeft;
            long newBet = this.spinResponse.bet;
            betModel.SetSmartBet(newBet);
        }

        public void DecreaseBetAmount()
        {
            betModel.DecreaseBetAmount();
        }

        public void IncreaseBetAmount()
        {
            betModel.IncreaseBetAmount();
        }

        public void AdjustBetAmount()
        {
            betModel.AdjustBetAmount();
        }

        public void IncreaseBank()
        {
            // Always adds a fixed 5000 to the player's chips.
            SlotsUserData.Instance.SetChips(SlotsUserData.Instance.chips + 5000);
        }

        private void AddWinnings(long winAmount)
        {
            long oldWinnings = winnings;
            // This replaces the total rather than adding to it. With winnings at 200,
            // AddWinnings(50) leaves 50 and raises WinningsChanged(200, 50).
            winnings = winAmount;
            WinningsChanged(oldWinnings, winnings);
        }

    }
}
