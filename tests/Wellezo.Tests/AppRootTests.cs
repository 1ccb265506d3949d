using System;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Poker;
using Xunit;

namespace Wellezo.Tests
{
	public class AppRootTestUser : User
	{
		public override void LogIn()
		{
		}

		public override string GetUserTypeForZTrack()
		{
			return "test";
		}

		public override bool Restore()
		{
			return false;
		}
	}

	[Collection("StandInPlayer")]
	public class AppRootTests : IDisposable
	{
		public AppRootTests()
		{
			StandInPlayer.Reset();
		}

		public void Dispose()
		{
			CasinoApp.Release();
			StandInPlayer.Reset();
		}

		[Fact]
		public void TheAppRootHoldsTheUserAndTellsOfEachChangeWithBothUsers()
		{
			PokerApp app = new PokerApp();
			Assert.Same(app, CasinoApp.Instance);
			app.UnsetEstablishedUserType();
			List<KeyValuePair<User, User>> changes = new List<KeyValuePair<User, User>>();
			app.userChanged += (oldUser, newUser) => changes.Add(new KeyValuePair<User, User>(oldUser, newUser));

			app.SetupUserInstance<AppRootTestUser>();
			User first = app.user;
			app.SetupUserInstance<AppRootTestUser>();

			Assert.IsType<AppRootTestUser>(first);
			Assert.NotSame(first, app.user);
			Assert.Equal(2, changes.Count);
			Assert.Null(changes[0].Key);
			Assert.Same(first, changes[0].Value);
			Assert.Same(first, changes[1].Key);
			Assert.Same(app.user, changes[1].Value);
		}
	}
}
