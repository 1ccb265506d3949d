/*
 * An empty component deriving from Behavior, with no members.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

public class ApplicationPauseTestScript : Behavior {

}
