using System.Collections.Generic;

namespace Wellezo.Casino.Tracking
{
	/// <summary>
	/// Interface class used for cross platform tracking of crash data.
	/// This includes crash reporting services as well as NewRelic crash tracking, 
	/// uncaught exception tracker and more.
	/// 
	/// This is a mapping of some of the more popular crash reporter functions. More
	/// functions could be added here as they are needed, which rarely is something the client should
	/// be calling.
	/// 
	/// The name of a tracker is arbitrary, but uniqueness is not guarunteed. This is a convenience class
	/// that allows us to forward crash based tracking to different tools based on the platform. Primary
	/// uses of this are bread crumbs and uncaught exception logging.
	/// </summary>    
    public interface ICrashReporter
    {
		/// <summary>
		/// Determines if we need to log uncaught exceptions.
		/// </summary>
		bool logExceptions
		{
            get;
            set;
        }
		
		/// <summary>
		/// Determines if we need to log errors.
		/// </summary>
		bool logErrors
		{
            get;
            set;
        }

		/// <summary>
		/// Turns crash reporting on or off.
		/// </summary>
		bool enabled
		{
			set;
		}

		/// <summary>
		/// Initializes crash reporting with options to determine the level of crash reporting.
		/// </summary>
		void Init(bool logExceptions, bool logErrors);

		/// <summary>
		///  Sets a crash reporter value to a certain key, which is helpful for loading additional info.
		/// </summary>
		void SetUserMetaData(string key, string value);
        	
		/// <summary>
		/// Sets the user meta data dictionary in one call.
		/// </summary>
		void SetUserMetaData(Dictionary<string, string> metaData);

		/// <summary>
		/// Sets the user ID that we will associate with crashes and uncaught exceptions.
		/// </summary>
		void SetUserId(string id);

		/// <summary>
		/// leaves a bradcrumb in theformat cluster::state::breadcrumb
		/// where cluster is the next available cluster, state is the
		/// last casino state, and breadcrumb is this particular
		/// naming for this breadcrumb Not all crash reporters will support bread crumbs.
		/// </summary>
		/// <param name="breadCrumb">the bread crumb to leave.</param>
		void LeaveBreadcrumb(string breadCrumb);

		/// <summary>
		/// Sets a list of url patterns that should be filtered from error reporting
		/// </summary>
		/// <param name="urls"></param>
		void FilterUrls(List<string> urls);
    }
}
