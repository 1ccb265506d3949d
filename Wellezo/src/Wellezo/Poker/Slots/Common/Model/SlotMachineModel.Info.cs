/*
 * Turns one machine's remote configuration into typed lists of symbols, reels, paylines, win
 * states, bet steps, rules and name mappings. The constructor pulls each section out of the root
 * dictionary by its key constant and hands it to a Populate method; the paylines are a list of
 * lines at the root itself, the attribute SlotMachineModel reads, so the root goes to theirs. Each Populate method always
 * assigns a fresh collection, so every collection property is non-null after construction even
 * when a section is absent. Numbers arrive as strings and go through int.Parse, so a malformed
 * value throws out of the constructor. The one exception is a symbol multiplier, which falls back
 * to 0. The sections are read independently and need no particular order.
 */
using System.Collections.Generic;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Slots.Common.Model
{
    public partial class SlotMachineInfo
    {
        public const string MachineThemeKey = "themeName";
        public const string MachineTypeKey = "machineType";
        public const string MachineMappingsKey = "machineMappings";
        public const string BetIncrementsKey = "betIncrements";
        public const string WinStatesKey = "winStates";
        public const string SymbolsKey = "symbols";
        public const string ReelsKey = "reels";
        public const string PaylinesKey = "payLines";
        public const string RulesKey = "rules";

        public const string MachineTypeDefault = "normal";

        /// <summary>
        /// Every property has a private setter and is assigned only in the constructor, so an
        /// instance is a fixed snapshot of one configuration.
        /// </summary>
        public string themeName { get; private set; }

        public string machineType { get; private set; }

        public Dictionary<string, string> machineMappings { get; private set; }

        public List<int> betIncrements { get; private set; }

        public List<WinState> winStates { get; private set; }

        public List<Symbol> symbols { get; private set; }

        public List<Reel> reels { get; private set; }

        public List<List<int>> payLines { get; private set; }

        public List<Rule> rules { get; private set; }

        public class WinState
        {
            public const string TypeKey = "type";
            public const string MultiplierKey = "multiplier";

            public string type;
            public int multiplier;
        }

        public partial class Symbol
        {
            public const string SymbolNameKey = "symbolName";
            public const string MultiplierKey = "multiplier";
            public const string BonusTypeKey = "bonusType";
            public const string WildTypeKey = "wildType";
            public const string LockTypeKey = "lockType";
            public const string HeightKey = "height";
            public const string SuperStackKey = "superStack";

            public string symbolName;
            public int multiplier;
            public string bonusType;
            public string wildType;
            public string lockType;
            public int height;
            public bool isSuperStack;
            public string symbolGroup;
        }

        public class Reel
        {
            public const string HeightKey = "height";
            public const string SymbolsKey = "symbols";
            public const int HeightDefault = 3;

            public int height;
            public List<string> symbols;
        }

        public class Rule
        {
            public const string TypeKey = "type";
            public const string EntriesKey = "entries";
            public const string BonusTypeKey = "bonusType";
            public string type;
            public string bonusType;
            public List<RuleEntry> entries;
        }

        public class RuleEntry
        {
            public const string TypeKey = "type";

            public string type;

            private Dictionary<string, object> dict;
            /// <summary>
            /// Stores the dictionary reference as given. For a rule without an entries list, this
            /// is the rule's own dictionary.
            /// </summary>
            public RuleEntry(Dictionary<string, object> inDict)
			{
                this.dict = inDict;
            }
        }

        /// <summary>
        /// If a section comes back null, its Populate method leaves the matching list empty; reels
        /// are the exception and get one placeholder reel instead.
        /// </summary>
        public SlotMachineInfo(CheckableDictionary infoDictionary)
        {
            themeName = infoDictionary.GetString(MachineThemeKey);
            machineType = infoDictionary.GetString(MachineTypeKey);

            CheckableDictionary machineMappingsDictionary = infoDictionary.CreateCheckableDictionaryForKey(MachineMappingsKey);
            PopulateMachineMappings(machineMappingsDictionary);

            CheckableDictionary betIncrementDictionary = infoDictionary.CreateCheckableDictionaryForKey(BetIncrementsKey);
            PopulateBetIncrements(betIncrementDictionary);

            CheckableDictionary winStatesDictionary = infoDictionary.CreateCheckableDictionaryForKey(WinStatesKey);
            PopulateWinStates(winStatesDictionary);

            CheckableDictionary symbolsDictionary = infoDictionary.CreateCheckableDictionaryForKey(SymbolsKey);
            PopulateSymbols(symbolsDictionary);

            CheckableDictionary reelsDictionary = infoDictionary.CreateCheckableDictionaryForKey(ReelsKey);
            PopulateReels(reelsDictionary);

            PopulatePaylines(infoDictionary.ContainsKey(PaylinesKey) ? infoDictionary : null);

            CheckableDictionary rulesDictionary = infoDictionary.CreateCheckableDictionaryForKey(RulesKey);
            PopulateRules(rulesDictionary);
        }

        private void PopulateMachineMappings(CheckableDictionary infoDictionary)
        {
            machineMappings = new Dictionary<string, string>();

            if (infoDictionary != null)
            {
                foreach (string key in infoDictionary.Keys)
                {
                    // Every value is read through GetString, so the mapping is always string to
                    // string. The keys come from a single dictionary, so Dictionary.Add meets no
                    // duplicates.
                    machineMappings.Add(key, infoDictionary.GetString(key));
                }
            }
        }

        private void PopulateBetIncrements(CheckableDictionary infoDictionary)
        {
            betIncrements = new List<int>();
            if (infoDictionary != null)
            {
                // The list sits under the same key inside the section, so the expected shape is
                // betIncrements holding a betIncrements list; the other list sections follow the
                // same nesting. Each element must be a string: for example "100" becomes 100, and
                // a non-string element fails the foreach cast.
                List<object> infoArray = infoDictionary.GetList(BetIncrementsKey);
                foreach (string item in infoArray)
                {
                    betIncrements.Add(int.Parse(item));
                }
            }
        }

        private void PopulateWinStates(CheckableDictionary infoDictionary)
        {
            winStates = new List<WinState>();

            if (infoDictionary != null)
            {
                List<object> infoArray = infoDictionary.GetList(WinStatesKey);
                foreach (CheckableDictionary info in infoArray)
                {
                    WinState state = new WinState();
                    state.type = info.GetString(WinState.TypeKey);
                    // Unlike the symbol multiplier, this value has no fallback, so a missing or
                    // non-numeric multiplier throws and aborts the whole load.
                    state.multiplier = int.Parse(info.GetString(WinState.MultiplierKey));
                    winStates.Add(state);
                }
            }
        }

        private void PopulateSymbols(CheckableDictionary infoDictionary)
        {
            symbols = new List<Symbol>();

            if (infoDictionary != null)
            {
                List<object> infoArray = infoDictionary.GetList(SymbolsKey);
                foreach (CheckableDictionary info in infoArray)
                {
                    Symbol symbol = new Symbol();
                    symbol.symbolName = info.GetString(Symbol.SymbolNameKey);
                    // A missing or unparsable multiplier becomes 0 instead of aborting the load,
                    // because int.Parse throws on null as well as on bad text. When the log
                    // channel exists, the raw value, or "null", is logged.
                    try
                    {
                        symbol.multiplier = int.Parse(info.GetString(Symbol.MultiplierKey));
                    }
                    catch
                    {
                        symbol.multiplier = 0;
                        if(Wellezo.Core.Util.Logger.Channels.SlotsMachineInfo != null)
                        {
                            // in the event of a broken string, it is better to substitute the val with 0
                            var channel = Wellezo.Core.Util.Logger.Channels.SlotsMachineInfo;
                            channel.Log("Could not parse string : " + (info.GetString(Symbol.MultiplierKey) == null ? "null" : info.GetString(Symbol.MultiplierKey)));
                        }
                    }
                    symbol.bonusType = info.GetString(Symbol.BonusTypeKey);
                    symbol.wildType = info.GetString(Symbol.WildTypeKey);
                    symbol.lockType = info.GetString(Symbol.LockTypeKey);
                    // Height defaults to 1 when the key is absent. A height that is present but
                    // not numeric still throws.
                    symbol.height = (info.ContainsKey(Symbol.HeightKey)) ? int.Parse(info.GetString(Symbol.HeightKey)) : 1;
                    symbol.isSuperStack = info.GetBoolean(Symbol.SuperStackKey);
                    // symbolGroup is read with a literal key; it has no key constant like the
                    // other fields.
                    symbol.symbolGroup = info.GetString("symbolGroup");
                    symbols.Add(symbol);
                }
            }
        }

        private void PopulateReels(CheckableDictionary infoDictionary)
        {
            reels = new List<Reel>();

            if (infoDictionary != null)
            {
                List<object> infoArray = infoDictionary.GetList(ReelsKey);
                foreach (CheckableDictionary info in infoArray)
                {
                    Reel reel = new Reel();
                    // A reel with no height gets HeightDefault. For example, an entry holding only
                    // a symbols list yields a reel of height 3.
                    if (info.ContainsKey(Reel.HeightKey))
                    {
                        reel.height = int.Parse(info.GetString(Reel.HeightKey));
                    }
                    else
                    {
                        reel.height = Reel.HeightDefault;
                    }
                    reel.symbols = new List<string>();
                    List<object> symbolsList = info.GetList(Reel.SymbolsKey);
                    // Symbol names are kept in the order given, and each element must be a string.
                    foreach (string symbolName in symbolsList)
                    {
                        reel.symbols.Add(symbolName);
                    }
                    reels.Add(reel);
                }
            }
            else
            {
                // A missing reels section yields exactly one empty reel of height 3. A section
                // that is present but holds an empty list yields no reels at all.
                Reel reel = new Reel();
                reel.height = Reel.HeightDefault;
                reel.symbols = new List<string>();
                reels.Add(reel);
            }
        }

        private void PopulatePaylines(CheckableDictionary infoDictionary)
        {
            payLines = new List<List<int>>();

            if (infoDictionary != null)
            {
                List<object> infoArray = infoDictionary.GetList(PaylinesKey);
                // Each outer element must be a List<object> of numeric strings, parsed in order.
                // For example, ["1","0","2"] becomes the payline [1, 0, 2].
                foreach (List<object> info in infoArray)
                {
                    List<int> line = new List<int>();
                    foreach (string row in info)
                    {
                        line.Add(int.Parse(row));
                    }
                    payLines.Add(line);
                }
            }
        }

        private void PopulateRules(CheckableDictionary infoDictionary)
        {
            rules = new List<Rule>();

            if (infoDictionary != null)
            {
                List<object> infoArray = infoDictionary.GetList(RulesKey);
                foreach (CheckableDictionary ruleObject in infoArray)
                {
                    Rule info = new Rule();
                    info.type = ruleObject.GetString(Rule.TypeKey);
                    info.bonusType = ruleObject.GetString(Rule.BonusTypeKey);
                    info.entries = new List<RuleEntry>();

                    List<object> paramArray = ruleObject.GetList(Rule.EntriesKey);

                    // A rule with no entries list, or an empty one, becomes a single entry built
                    // from the rule's own dictionary. Every rule therefore ends up with at least
                    // one RuleEntry.
                    if (paramArray == null || paramArray.Count == 0)
                    {
                        RuleEntry entry = new RuleEntry(ruleObject);
                        info.entries.Add(entry);
                    }
                    else
                    {
                        foreach (CheckableDictionary dict in paramArray)
                        {
                            RuleEntry entry = new RuleEntry(dict);
                            info.entries.Add(entry);
                        }
                    }
                    rules.Add(info);
                }
            }
        }
    }
}
