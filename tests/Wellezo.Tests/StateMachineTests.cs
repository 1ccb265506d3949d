using System.Collections.Generic;
using Wellezo.Casino.StateMachine;
using Xunit;

namespace Wellezo.Tests
{
	public class StateMachineTests
	{
		private class TestMachine : StateMachine
		{
			public TestMachine() : base("TestMachine")
			{
			}
		}

		private class Recorder : IStateEventHandler
		{
			public readonly List<string> calls = new List<string>();

			public void Execute(State requestingState, string eventKey, object eventData)
			{
				this.calls.Add(requestingState.name + ":" + eventKey + ":" + eventData);
			}
		}

		private class TestState : State
		{
			public readonly List<string> log;

			public TestState(string name, StateMachine machine, List<string> log) : base(name, machine)
			{
				this.log = log;
			}

			public override void OnEnter()
			{
				this.log.Add("enter " + this.name);
			}

			public override void OnExit()
			{
				this.log.Add("exit " + this.name);
			}
		}

		private class PlayingState : State
		{
			public static Recorder recorder;

			public PlayingState()
			{
				AddEventHandler("bet", recorder);
			}
		}

		[Fact]
		public void MachineMovesBetweenStatesOnEventsAndRunsTheirHandlers()
		{
			TestMachine machine = new TestMachine();
			List<string> log = new List<string>();
			Recorder recorder = new Recorder();
			PlayingState.recorder = recorder;
			List<string> seen = new List<string>();
			machine.globalEventHandler += (state, key, data) => seen.Add(key);

			TestState lobby = new TestState("Lobby", machine, log);
			lobby.AddEventHandler("sit", new NextStateEventHandler<PlayingState>());
			Assert.False(machine.Started);
			machine.RequestState(lobby);
			Assert.True(machine.Started);

			machine.SendEvent("sit", null);
			Assert.IsType<PlayingState>(machine.currentState);
			Assert.Same(machine, machine.currentState.parentStateMachine);
			machine.SendEvent("bet", 100);

			Assert.Equal(new[] { "enter Lobby", "exit Lobby" }, log);
			Assert.Equal(new[] { ":bet:100" }, recorder.calls);
			Assert.Equal(new[] { "sit", "bet" }, seen);
		}

		[Fact]
		public void EventsWithoutHandlerAreReportedAndKeysMayHoldSeveralHandlers()
		{
			TestMachine machine = new TestMachine();
			TestState state = new TestState("Table", machine, new List<string>());
			Recorder first = new Recorder();
			Recorder second = new Recorder();
			state.AddEventHandler("fold", first);
			state.AddEventHandler("fold", second);
			state.AddEventHandler("fold", first);
			List<string> unhandled = new List<string>();
			machine.unhandledEventHandler += (requesting, key, data) => unhandled.Add(requesting.name + ":" + key);
			machine.RequestState(state);

			machine.SendEvent("fold", 1);
			state.RemoveEventHandler("fold", first);
			machine.SendEvent("fold", 2);
			machine.SendEvent("chat", "hi");

			Assert.Equal(new[] { "Table:fold:1", "Table:fold:1", "Table:fold:2" }, first.calls);
			Assert.Equal(new[] { "Table:fold:1", "Table:fold:2" }, second.calls);
			Assert.Equal(new[] { "Table:chat" }, unhandled);
		}
	}
}
