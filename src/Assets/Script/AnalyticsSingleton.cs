/*
 * Wraps the game's login providers and its analytics and attribution event hooks in one
 * MonoBehaviour singleton that survives scene loads. Callers pick a provider by LoginType, and the
 * LogIn, LogOut, InstantLogOut, GetAccessToken and IsLogedIn switches route to per-provider
 * methods. Init loads saved local data, starts the native Android bridge and each provider, then
 * compares stored app, engine and OS versions to decide whether to send an update event. TelraNix
 * login and purchase are asynchronous: a request stores a pending handler and request type, and
 * the native side answers through CallBacFromNative with a JSON reply that becomes a success flag
 * and a data string. Pending Action<bool> callbacks are held in fields and cleared once they fire,
 * and the pause flag set in OnApplicationPause stops the Google token wait from counting time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.Reflection;
using Assets.Script.Common;
using Assets.Script.Serialize;
using Assets.Script.SocialPlatform;
using GameDefine;
using Newtonsoft.Json;

namespace Assets.Script
{
	public class AnalyticsSingleton : SingletonMonoBehaviour< AnalyticsSingleton >
	{
		#region LoginMember

		/// <summary>
		/// Seconds CheckGoogleAccessToken waits for a Google token before reporting failure; only
		/// unpaused frames count toward it.
		/// </summary>
		private const float WaitLoginTime = 7f;

		/// <summary>
		/// Pending login and purchase callbacks, one per provider. Each is set when a request
		/// starts and nulled right after it is invoked, so a reply fires it at most once.
		/// </summary>
		private Action< bool > m_facebookLoginCallback = null;
		private Action< bool > m_googleLoginCallback = null;
		private Action< bool > m_iosLoginCallback = null;
		private Action< bool > m_telraNixLoginCallback = null;
		private Action< bool > m_telraNixPurchaseCallback = null;

		private bool m_isDirty = false;
		public string facebookId { get; private set; }

		public string googleId { get; private set; }
		/// <summary>
		/// Sticky flag: it can only go from false to true. Assigning false, or assigning true
		/// again, leaves it unchanged, and nothing in this class resets it.
		/// </summary>
		public bool isDirty
		{
			get
			{
				return m_isDirty;
			}
			private set
			{
				// Both conditions are needed: false writes are dropped, and once the flag is set a
				// second true write is ignored.
				if ( !m_isDirty && value )
				{
					m_isDirty = value;
				}
			}
		}

		public string iosGameCenterId { get; private set; }
		public string iosPushToken { get; private set; }
		public string iosAccessToken { get; private set; }

		private bool m_isTokenSent = false;
		private bool m_isGamecenterLoginCancel = false;
		private bool m_isCustomGamecenterLogin = false;
		private bool m_isSystemPushEnable = false;

		public string telraNixId { get; private set; }
		public string telraNixAccessToken { get; private set; }

		private AndroidJavaClass m_ajcUnityPlayer = null;
		private AndroidJavaObject m_ajoCurrentActivity = null;

		#region CallBackNative

		/// <summary>
		/// JSON shape of every native reply. Success needs Result other than -1 and Message exactly
		/// "success". Data carries the payload, which for a login is itself a JSON string read as
		/// LoginResult.
		/// </summary>
		[Obfuscation( Exclude = true, ApplyToMembers = true )]
		public class CallbackResult
		{
			[JsonProperty( PropertyName = "result" )]
			public int Result;
			[JsonProperty( PropertyName = "message" )]
			public string Message;
			[JsonProperty( PropertyName = "data" )]
			public string Data;
		}

		/// <summary>
		/// Payload of a successful TelraNix login, read from the reply's data field: "gid" fills Id
		/// and "token" fills Token.
		/// </summary>
		[Obfuscation( Exclude = true, ApplyToMembers = true )]
		public class LoginResult
		{
			[JsonProperty( PropertyName = "gid" )]
			public string Id;
			[JsonProperty( PropertyName = "token" )]
			public string Token;

		}
		/// <summary>
		/// Kind of native request now pending. none means no request is pending, and
		/// CallBacFromNative then ignores a reply.
		/// </summary>
		private enum TelranixRequestType
		{
			login,
			purchase,
			none,
		}
		/// <summary>
		/// Handler type for a native reply: the success flag and the reply's data string.
		/// </summary>
		private delegate void NativeCallback( bool _isSuccess, string _msg );
		/// <summary>
		/// Shared state for the single pending native request. A new request overwrites the type
		/// and handler, so only the latest one is answered.
		/// </summary>
		TelranixRequestType reqType = TelranixRequestType.none;
		bool m_isDone = false;
		CallbackResult m_callbackResult = null;
		private event NativeCallback m_nativeCallback = null;

		#endregion
		#endregion
		#region Init
		void InitAdWords()
		{
		}
		#endregion

		#region EventLog
		void SendAdWordsEventWithType( LogEventType _logEventType )
		{
		}

		void SendAdWordsEventPurchase( string _localizedPriceString )
		{
		}

		void SendAdWordsEvent( string _label, string _value, bool _isRepeat )
		{
		}

		void SetAdWordsAutoReporting()
		{
		}

		void OnAdwordsPause( bool _pauseStatus )
		{
		}

		#endregion

		#region Cashslid

		private void StartCashslide()
		{
		}

		#endregion

		#region Facebook

		bool IsFacebookLogedIn()
		{
			return false;
		}

		void InitFacebook()
		{
		}

		void InitFacebookCallback()
		{
		}

		void OnFacebookPause( bool pauseStatus )
		{
		}

		void LoginFacebook( Action< bool > _callback = null )
		{
		}

		void LoginFacebookCallBack()
		{
		}

		void LogoutFacebook()
		{
		}

		void InstantLogoutFacebook()
		{
		}

		string GetFacebookAccessTokenString()
		{
			return string.Empty;
		}

		void SendFacebookAppPurchase( decimal _localizedPrice, string _isoCurrencyCode, string _adRefId )
		{
		}

		#endregion
		#region Google

		bool IsGoogleLogedIn()
		{
			return false;
		}

		void InitGoogle()
		{
		}

		void InitGoogleWithoutActivate()
		{
		}

		void LoginGoogle( Action< bool > _callback, bool _isSilent )
		{
		}

		void LogoutGoogle()
		{
		}

		void InstantLogoutGoogle()
		{
		}

		void GoogleHandleResult( bool _isSuccess )
		{
		}

		string GetGoogleAccessTokenString()
		{
			return string.Empty;
		}

		void SetLoginCallback( bool _isSuccess )
		{
		}

		/// <summary>
		/// Polls once per frame until a Google token appears or the wait runs out. On success it
		/// persists the logged-in flag and reports true. Elapsed time grows only while m_isPause is
		/// false, so a 3 second pause does not use up the 7 second budget. At about 60 frames per
		/// second that budget is roughly 420 unpaused frames.
		/// </summary>
		IEnumerator CheckGoogleAccessToken()
		{
			float elapseTime = 0f;

			while (true)
			{
				string token = GetGoogleAccessTokenString();

				// A non-empty token ends the wait at once, even on the first frame.
				if (Util.IsNullOrEmpty(token) == false && token.Length > 0)
				{
					LocalDataContainer.IsGoogleLogedin = true;
					LocalDataContainer.SaveData();
					SetLoginCallback(true);

					break;
				}

				if (m_isPause == false)
				{
					elapseTime += Time.deltaTime;
				}

				// The token is checked again here, so the timeout path runs only when it is still
				// empty.
				if ( elapseTime >= WaitLoginTime )
				{
					if (Util.IsNullOrEmpty(token) || token.Length <= 0)
					{
						// Marks the session dirty through the sticky setter before reporting
						// failure.
						isDirty = true;
						SetLoginCallback(false);

						break;
					}
				}

				yield return null;
			}
		}

		#endregion

		#region Igaworks

		private void StartIGAW()
		{
		}

		private void InitIGAW()
		{
		}

		private void OnIGAWPause( bool _pauseStatus )
		{
		}

		private void OnIGAWApplicationQuit()
		{
		}

		private void SendIGAWEventPurchase( decimal _localizedPrice, string _isoCurrencyCode, string _adRefID )
		{
		}

		private void SetIGAWUserId( string _userId )
		{
		}

		private void ShowIGAWAdspace( string _userId, string _adspaceKey )
		{
		}

		public void ShowIGAWAdspace()
		{
		}

        #endregion

        #region IOS

        /// <summary>
        /// Runs on both pause and resume, but does its work only on resume. It then clears pending
        /// iOS notifications and lets a custom Game Center login finish.
        /// </summary>
        void OnIosPause(bool _pauseStatus)
		{
			if ( _pauseStatus )
			{
				return;
			}

			Util.DevLogFormat("OnIosPause : {0}", _pauseStatus);
			Util.DevLogFormat("Social.localUser.authenticated : {0}", Social.localUser.authenticated );

			ClearIosNotifications();
			LoginIosOnResume();
		}

		bool IsIosLogin()
		{
			return false;
		}

		void InitIos()
		{
		}

		void LoginIos( Action< bool > _callback )
		{
		}

		void LoginIosGameCenter()
		{
		}

		/// <summary>
		/// Acts only when a custom Game Center login was flagged. It consumes that flag, so a
		/// second resume does nothing.
		/// </summary>
		void LoginIosOnResume()
		{
			if (m_isCustomGamecenterLogin == false)
			{
				return;
			}

			m_isCustomGamecenterLogin = false;
		}

		void ClearIosNotifications()
		{
		}

		void LogoutIos()
		{
		}

		public void LogoutIosGamecenterCancel()
		{
		}

		string GetIosAccessTokenString()
		{
			return String.Empty;
		}

		IEnumerator WaitGetPushToken()
		{
			yield return null;
		}

		void AuthenticateCallback(bool _isSuccess)
		{
			Util.DevLogFormat("AuthenticateCallback : {0}", _isSuccess);
		}

		/// <summary>
		/// Logs the id of each achievement the platform returned; the array is walked as given.
		/// </summary>
		void LoadAchievementsCallback(UnityEngine.SocialPlatforms.IAchievement[] _achievements)
		{
			foreach (var item in _achievements)
			{
				Util.DevLogFormat("item {0}", item.id);
			}
		}

		public void InitIosAccessTokenString()
		{
			iosAccessToken = string.Empty;
		}

		/// <summary>
		/// Invokes the pending iOS login callback once with the computed flag, then clears it so a
		/// later plugin call finds no callback.
		/// </summary>
		public void SetIosAccessTokenFromPlugin( string _accessToken )
		{
			bool isSuccess = false;

			if ( m_iosLoginCallback != null )
			{
				m_iosLoginCallback(isSuccess);
				m_iosLoginCallback = null;
			}
		}

		/// <summary>
		/// Set from OnApplicationPause; CheckGoogleAccessToken reads it to stop counting wait time
		/// while the app is paused.
		/// </summary>
		bool m_isPause = false;

		public bool IsEnableIosPushNotification()
		{
			return false;
		}

		public void UpdateIsPushNotification()
		{
		}

		#endregion

		#region MAT

		public string matUserId
		{
			get
			{
				return String.Empty;
			}
		}

		void InitMAT()
		{
		}

		void OnMATPause(bool _pauseStatus)
		{
		}

		void SetMATDebugmode( bool _isDebug = false )
		{
		}

		void SendMATMeasureEventWithType( LogEventType _eventType )
		{
		}

		void CleanMATMeasureEventPurchaseItems()
		{
		}

		void SetMATMeasureEventPurchaseItem( string _name, double _price, int _quantity, double _revenue )
		{
		}

		void SendMATMeasureEventPurchase( decimal _localizedPrice, string _isoCurrencyCode, string _adRefID )
		{
		}

		void SetMATBinding( LoginType _loginType )
		{
		}

        #endregion

        #region TelraNix

        /// <summary>
        /// Maps the configured server address to the server label the TelraNix SDK expects. Any
        /// address not listed yields an empty string. The value is logged on every read.
        /// </summary>
        string TelraNixServerId
        {
            get
            {
                Util.DevLogFormat("Config.ServerURL : {0}", Config.ServerURL);
                switch (Config.ServerURL)
                {
                    case "10.125.10.228":
                        return "DEV";

                    case "203.0.113.172":
                        return "QA";

                    case "review.server.example":
                        return "QA_IOS_REVIEW";

                    case "203.0.113.174":
                        return "QA_LIVE";

                    case "login.server.example":
                        return "LIVE";

                    default:
                        return string.Empty;
                }
            }
        }

        const string ROLE_LEVEL = "NA";
        const string API_KEY = "YOUR_API_KEY";
        const string LANGUAGE = "zh_tw";

		/// <summary>
		/// Skipped in the editor because it calls the Android plugin. A UserID of 0 is sent as an
		/// empty string rather than "0".
		/// </summary>
		void InitTelraNix()
		{
			if ( UnityEngine.Application.isEditor == false )
			{
				string userId = LocalDataContainer.UserID == 0 ? string.Empty : LocalDataContainer.UserID.ToString();

				AndroidPluginWrapper.InitTelraNixSdk( API_KEY, LANGUAGE, TelraNixServerId, userId, ROLE_LEVEL );
			}
		}

		/// <summary>
		/// Logged in means both the id and the access token are non-empty. OnTelraNixAuthenticated
		/// sets them on success and clears them on failure.
		/// </summary>
		bool IsTelraNixLogedin()
		{
			if ( String.IsNullOrEmpty( telraNixAccessToken ) || String.IsNullOrEmpty( telraNixId ) )
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Clears the stored id and token, which is all that makes IsTelraNixLogedin false. In the
		/// editor nothing is cleared.
		/// </summary>
		void LogoutTelraNix()
		{
			if ( UnityEngine.Application.isEditor == false )
			{
				telraNixId = string.Empty;
				telraNixAccessToken = string.Empty;
			}
		}

		void InstantLogoutTelraNix()
		{
			LogoutTelraNix();
        }

        /// <summary>
        /// If the user is already logged in, the callback is answered true at once without going to
        /// native code. Otherwise the SDK login starts and OnTelraNixAuthenticated is registered as
        /// the handler for the reply. Nothing happens in the editor, and the callback is never
        /// invoked there.
        /// </summary>
        void LoginTelraNix(Action<bool> _callback)
        {
            if (UnityEngine.Application.isEditor == false)
			{
				Util.DevLogFormat("LoginTelraNix TelraNixServerId : {0}", TelraNixServerId);

                m_telraNixLoginCallback = _callback;

                if (IsTelraNixLogedin())
				{
                    m_telraNixLoginCallback(true);
                    m_telraNixLoginCallback = null;
                }
				else
				{
                    AndroidPluginWrapper.LoginTelraNixSdk(TelraNixServerId);
					RequestTelranixCallback( TelranixRequestType.login, OnTelraNixAuthenticated );
					m_isDone = false;
                }
            }
        }

        /// <summary>
        /// On success, _msg is the reply's data field as JSON with "gid" and "token". On failure
        /// both values are cleared, so IsTelraNixLogedin turns false.
        /// </summary>
        void OnTelraNixAuthenticated( bool _isSuccess, string _msg )
        {
            if ( _isSuccess )
            {
                LoginResult result = JsonConvert.DeserializeObject< LoginResult >( _msg );    
                telraNixId = result.Id;
                telraNixAccessToken = result.Token;
                
                Util.DevLogFormat("id : {0}", telraNixId);
            }
            else
            {
                telraNixId = string.Empty;
                telraNixAccessToken = string.Empty;
            }

			// The pending login callback gets the same flag as the handler, then is cleared so a
			// repeated reply cannot fire it again.
			if ( m_telraNixLoginCallback != null )
			{
				m_telraNixLoginCallback( _isSuccess );
				m_telraNixLoginCallback = null;
			}
        }

        /// <summary>
        /// Resolves the server label and the role id from the saved UserID, where 0 becomes an
        /// empty string, then forwards to the full overload with the fixed role level.
        /// </summary>
        public void PurchaseTelraNix(string _productId, Action<bool> _callback)
        {
            Util.DevLogFormat("PurchaseTelraNix TelraNixServerId : {0}", TelraNixServerId);
            string userId = LocalDataContainer.UserID == 0 ? string.Empty : LocalDataContainer.UserID.ToString();

            PurchaseTelraNix( TelraNixServerId, userId, ROLE_LEVEL, _productId, _callback );
        }

        /// <summary>
        /// In the editor the callback is answered true at once and no purchase is made. On device
        /// the callback is stored, the native purchase starts, and OnPurchased is registered to
        /// receive the reply.
        /// </summary>
        void PurchaseTelraNix(string _serverId, string _roleId, string _roleLevel, string _productId, Action< bool > _callback)
        {
            if (UnityEngine.Application.isEditor == false)
			{
                m_telraNixPurchaseCallback = _callback;
				AndroidPluginWrapper.Buy(_serverId, _roleId, _roleLevel, _productId);
				RequestTelranixCallback( TelranixRequestType.purchase, OnPurchased );
            }
            else
            {
                _callback(true);
            }
        }

        void SetLanguageTelraNix(string _language)
        {
            AndroidPluginWrapper.SetLanguage(_language);
        }

        /// <summary>
        /// Records the single pending native request. Calling it again before a reply replaces the
        /// handler and type, so the earlier caller's reply goes to the new handler.
        /// </summary>
        void RequestTelranixCallback(TelranixRequestType _reqType, NativeCallback _callback)
        {
			reqType = _reqType;
			m_nativeCallback = _callback;
			m_isDone = false;
        }
		/// <summary>
		/// Yields one frame at a time until CallBacFromNative sets m_isDone. It then works out
		/// success with the same rule and passes the stored reply's data to the pending handler.
		/// </summary>
		IEnumerator CheckCallbackIsDone()
		{
			while( m_isDone == false )
			{
				yield return null;
			}

			if ( m_isDone == true )
			{
				bool isSuccess = m_callbackResult.Result != -1 && m_callbackResult.Message.Equals( "success" );
				m_nativeCallback( isSuccess, m_callbackResult.Data );
			}
		}

		/// <summary>
		/// Entry point for native replies, which arrive as JSON text. For example,
		/// {"result":0,"message":"success","data":"..."} gives true, while result -1 or any other
		/// message gives false. The comparison is case-sensitive, so "Success" also fails. The
		/// handler runs only while a login or purchase is pending. Afterwards the type is reset to
		/// none, so a second reply without a new request is only logged.
		/// </summary>
		public void CallBacFromNative( string _msg )
		{
			m_callbackResult = JsonConvert.DeserializeObject< CallbackResult >( _msg );

			bool isSuccess = m_callbackResult.Result != -1 && m_callbackResult.Message.Equals( "success" );
			if ( null != m_nativeCallback )
			{
				if ( TelranixRequestType.login == reqType || TelranixRequestType.purchase == reqType )
				{
					m_nativeCallback( isSuccess, m_callbackResult.Data );
				}
				else
				{
					Util.DevLog( "unknown request type" );
				}
			}
			else
			{
				Util.DevLog( "m_nativeCallback == null" );
			}

			reqType = TelranixRequestType.none;
			m_isDone = true;
		}

        /// <summary>
        /// Forwards the purchase result to the stored purchase callback once and clears it.
        /// </summary>
        void OnPurchased( bool _isSuccess, string _msg )
        {
            Util.DevLogFormat("OnPurchased Success : {0} ({1})", _isSuccess, _msg);
            if ( m_telraNixPurchaseCallback != null )
            {
                m_telraNixPurchaseCallback( _isSuccess );
                m_telraNixPurchaseCallback = null;
            }
        }

        /// <summary>
        /// Returns the token only when both id and token are set, otherwise an empty string.
        /// </summary>
        string GetTelraNixAccessTokenString()
        {
            if (IsTelraNixLogedin())
            {
                return telraNixAccessToken;
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion

        #region Google Event Log
        /// <summary>
        /// Each event method logs in every build but sends to GoogleHandler only outside the
        /// editor.
        /// </summary>
        public void SendEventLogLevelUp(int _level)
        {
            var levelStr = _level.ToString();
            Util.DevLogFormat("SendEventLogLevelUp : {0}", levelStr);

			if ( UnityEngine.Application.isEditor == false )
			{
				GoogleHandler.SendTelranixEvnetLogLevelUp( levelStr );
			}
        }

        public void SendEventLogTutorialComplete(int _contentId)
        {
            var contentIdStr = _contentId.ToString();

            Util.DevLogFormat("SendEventLogTutorialComplete : {0}", contentIdStr);

			if ( UnityEngine.Application.isEditor == false )
			{
				GoogleHandler.SendTelranixEvnetLogTutorialComplete( contentIdStr );
			}
        }

        public void SendEventLogSpentGem(int _gem)
        {
            Util.DevLogFormat("SendEventLogSpentGem : {0}", _gem);

			if ( UnityEngine.Application.isEditor == false )
			{
				GoogleHandler.SendTelranixEvnetLogSpentGem( _gem );
			}
        }

        public void SendEventLogUnlockAchievement(string _desc)
        {
            Util.DevLogFormat("SendEventLogUnlockAchievement : {0}", _desc);

			if ( UnityEngine.Application.isEditor == false )
			{
				GoogleHandler.SendTelranixEvnetLogUnlockAchievement( _desc );
			}
        }
        #endregion

        #region Interface

        /// <summary>
        /// True while no Google id has been stored, including when googleId is null.
        /// </summary>
        public bool IsGoogleFirstLogin
        {
            get
            {
                if (string.IsNullOrEmpty(googleId))
				{
					return true;
				} 
				else
				{
                    return false;
				}
            }
        }

        /// <summary>
        /// Login types with no case here do nothing, and their callback is never invoked.
        /// </summary>
        public void LogIn(LoginType _loginType, Action<bool> _callback, bool _isSilent)
        {
            switch (_loginType)
            {
                case LoginType.FACEBOOK:
                    LoginFacebook(_callback);
                    break;

                case LoginType.GAMECENTER_IOS:
                    LoginIos(_callback);
                    break;

                case LoginType.GOOGLE:
                    LoginGoogle(_callback, _isSilent);
                    break;

                case LoginType.TAIWAN_TELRANIX:
                    LoginTelraNix(_callback);
                    break;
            }
        }

        public void LogOut(LoginType _loginType)
        {
            switch (_loginType)
            {
                case LoginType.FACEBOOK:
                    LogoutFacebook();
                    break;

				case LoginType.GAMECENTER_IOS:
					{
						LogoutIos();
					}
                    break;

                case LoginType.GOOGLE:
                    LogoutGoogle();
                    break;

                case LoginType.TAIWAN_TELRANIX:
                    LogoutTelraNix();
                    break;
            }
        }

        /// <summary>
        /// Game Center has no instant logout, so that case returns without doing anything.
        /// </summary>
        public void InstantLogOut(LoginType _loginType)
        {
            switch (_loginType)
            {
                case LoginType.FACEBOOK:
                    InstantLogoutFacebook();
                    break;

                case LoginType.GAMECENTER_IOS:
                    break;

                case LoginType.GOOGLE:
                    InstantLogoutGoogle();
                    break;

                case LoginType.TAIWAN_TELRANIX:
                    InstantLogoutTelraNix();
                    break;
            }
        }

        /// <summary>
        /// Types without a case log an error and return null, unlike the per-provider getters,
        /// which return an empty string.
        /// </summary>
        public string GetAccessToken(LoginType _loginType)
        {
            switch (_loginType)
            {
                case LoginType.FACEBOOK:
                    return GetFacebookAccessTokenString();

                case LoginType.GAMECENTER_IOS:
                    return GetIosAccessTokenString();

                case LoginType.GOOGLE:
                    return GetGoogleAccessTokenString();

                case LoginType.TAIWAN_TELRANIX:
                    return GetTelraNixAccessTokenString();
            }

			Debug.LogErrorFormat("AccessToken is not exist : {0}", _loginType.ToString());

			return null;
        }

        public bool IsLogedIn(LoginType _loginType)
        {
            switch (_loginType)
			{
				case LoginType.FACEBOOK:
				{
					return IsFacebookLogedIn();
				}

				case LoginType.GAMECENTER_IOS:
				{
					return IsIosLogin();
				}

				case LoginType.GOOGLE:
				{
					return IsGoogleLogedIn();
				}

				case LoginType.TAIWAN_TELRANIX:
				{
					return IsTelraNixLogedin();
				}
            }

			return false;
        }

        /// <summary>
        /// Install, tutorial start and tutorial complete are one-shot. The saved flag is set and
        /// written before the event goes out, so each is sent at most once per saved data. Other
        /// event types are forwarded on every call.
        /// </summary>
        public void SendLogEventWithType( LogEventType _logEventType )
        {
            Util.DevLogFormat("SendLogEventWithType : {0}", _logEventType.ToString());

			switch( _logEventType )
			{
			case LogEventType.install:
				{
					if ( LocalDataContainer.IsSentInstallEvent == true )
						return;

					LocalDataContainer.IsSentInstallEvent = true;
					LocalDataContainer.SaveData();
				}
				break;

			case LogEventType.tutorial_start:
				{
					if ( LocalDataContainer.IsSentTutorialStartEvent == true )
						return;

					LocalDataContainer.IsSentTutorialStartEvent = true;
					LocalDataContainer.SaveData();
				}
				break;

			case LogEventType.tutorial_complete:
				{
					if ( LocalDataContainer.IsSentTutorialCompleteEvent == true )
						return;

					LocalDataContainer.IsSentTutorialCompleteEvent = true;
					LocalDataContainer.SaveData();
				}
				break;
			};

			SendMATMeasureEventWithType( _logEventType );
			SendAdWordsEventWithType( _logEventType );
		}

		/// <summary>
		/// Shop table id of the purchase being logged, or -1 when none is pending. It is consumed
		/// by every SendLogEventPurchase call.
		/// </summary>
		int m_shopTableID = -1;

		/// <summary>
		/// Must run before SendLogEventPurchase. It selects the shop item and clears the MAT item
		/// list left by an earlier purchase.
		/// </summary>
		public void InitLogEventPurchaseWith( int _shopTableID )
		{
			m_shopTableID = _shopTableID;

			CleanMATMeasureEventPurchaseItems();
        }

        /// <summary>
        /// Does nothing unless InitLogEventPurchaseWith set an id, and then logs only items whose
        /// purchase type is Cash. The item name joins product type and package id; for example,
        /// product type X and package id 12 give "X_12". Quantity is 1, and price and revenue are
        /// both the localized price. Every exit resets the id to -1, so each init is used for at
        /// most one purchase.
        /// </summary>
        public void SendLogEventPurchase(decimal _localizedPrice, string _isoCurrencyCode, string _localizedPriceString)
        {
			Util.DevLogFormat("SendLogEventPurchase - start");

			if ( m_shopTableID == -1 )
			{
				m_shopTableID = -1;
				return;
			}

			WrapShopItemInfo shop_item = Assets.Script.Engine.Engine.Instance.ShopDataManager.GetShopItem( m_shopTableID );

            if ( shop_item == null || shop_item.Info.PurchaseType != PurchaseType.Cash )
			{
				Debug.LogErrorFormat("shopitem({0}) is not exist", m_shopTableID);
				
				m_shopTableID = -1;
				return;
			}

            string strName = string.Format( "{0}_{1}", shop_item.Info.ProductType.ToString(), shop_item.Info.PackageItemID );
            int nQuantity = 1;

            SetMATMeasureEventPurchaseItem( strName, System.Convert.ToDouble( _localizedPrice ), nQuantity, System.Convert.ToDouble(  _localizedPrice ) );

			// The market product id is the reference passed to MAT, IGAW and Facebook, while
			// AdWords gets only the localized price string.
			string adRefId = shop_item.Info.AOSMarketProductID;

            SendMATMeasureEventPurchase( _localizedPrice, _isoCurrencyCode, adRefId );

            SendIGAWEventPurchase( _localizedPrice, _isoCurrencyCode, adRefId );

            SendAdWordsEventPurchase( _localizedPriceString );

            SendFacebookAppPurchase( _localizedPrice, _isoCurrencyCode, adRefId );

			Util.DevLogFormat("SendLogEventPurchase - end");

			m_shopTableID = -1;
        }
        #endregion

        #region Mono
        /// <summary>
        /// Keeps the object alive across scene loads, then runs the full initialisation once.
        /// </summary>
        private void AwakeSingleton()
		{
			DontDestroyOnLoad( this.gameObject );

			Init();
		}

		private void Init()
		{
			// Saved data must be loaded first, because InitTelraNix reads UserID and
			// CheckLogEventUpdate compares saved values.
			LocalDataContainer.LoadFormData();

			// The native bridge starts before the providers, and InitTelraNix further down calls
			// into the Android plugin. CheckLogEventUpdate comes last so an update event is sent
			// only after the MAT and AdWords hooks are initialised.
			AndroidPluginWrapper.InitAndroidNative();

			InitMAT();
			InitIos();
			InitFacebook();
			InitGoogle();
			InitIGAW();
			InitAdWords();
			InitTelraNix();
			CheckLogEventUpdate();
		}

		/// <summary>
		/// Creating the GameObject with this component brings up a new instance. If one already
		/// exists, it is asked by name to run InitGoogleWithoutActivate; DontRequireReceiver keeps
		/// that from raising an error when no method answers.
		/// </summary>
		public static void TryCreate()
		{
			if ( AnalyticsSingleton.DoesInstanceExist() == null )
			{
				new GameObject( "AnalyticsSingleton", typeof( AnalyticsSingleton ) );
			}
			else
			{
				AnalyticsSingleton.Instance.SendMessage( "InitGoogleWithoutActivate", SendMessageOptions.DontRequireReceiver );
			}
		}

		public static AnalyticsSingleton ConcreteInstance
		{	
			get
			{
				return AnalyticsSingleton.Instance;
			}
        }

        private void Start()
        {
            StartIGAW();

            StartCashslide();

			Util.DevLogFormat("InitAdvertisingIdCallback in Start() : {0}", GetAdvertisingId() );
        }

        /// <summary>
        /// The pause flag is stored before the provider hooks run, so the Google token wait sees it
        /// on its next frame.
        /// </summary>
        private void OnApplicationPause( bool _pauseStatus )
        {
            m_isPause = _pauseStatus;

            OnFacebookPause( _pauseStatus );
            OnMATPause( _pauseStatus );
            OnIGAWPause( _pauseStatus );
            OnAdwordsPause( _pauseStatus );
            OnIosPause( _pauseStatus );
        }

        private void OnApplicationQuit()
        {
            OnIGAWApplicationQuit();
        }

        /// <summary>
        /// For each of app version, engine version and OS string, a stored value that differs from
        /// the current one is replaced. The change counts as an update only when the stored value
        /// was non-empty, so a first run only records the values. For example, stored "1.0.3"
        /// against current "1.0.4" triggers one update event, however many of the three values
        /// changed.
        /// </summary>
        private void CheckLogEventUpdate()
		{
			bool update = false;
			string temp = string.Empty;
			temp = Application.version;

			if ( !LocalDataContainer.AnalyticsInfoVersion.Equals(temp) )
			{
				if ( LocalDataContainer.AnalyticsInfoVersion.Length > 0 )
				{
					update = true;
				}

				LocalDataContainer.AnalyticsInfoVersion = temp;
			}

			temp = Application.unityVersion;
			if ( !LocalDataContainer.AnalyticsInfoUnityVersion.Equals(temp) )
			{
				if ( LocalDataContainer.AnalyticsInfoUnityVersion.Length > 0 )
				{
					update = true;
				}

				LocalDataContainer.AnalyticsInfoUnityVersion = temp;
			}

			temp = SystemInfo.operatingSystem;
			if ( !LocalDataContainer.AnalyticsInfoOsVersion.Equals(temp) )
			{
				if ( LocalDataContainer.AnalyticsInfoOsVersion.Length > 0 )
				{
					update = true;
				}

				LocalDataContainer.AnalyticsInfoOsVersion = temp;
			}

			// Saved data below this execute version gets the three treasure-box pushes turned on
			// when all are off, and the guild battle ticket push turned on when it is off.
			if ( LocalDataContainer.AnalyticsInfoExecuteVersion < 16061401 )
			{
				if ( LocalPushManager.Instance.IsEnableLocalPushOption(LocalPushType.TreasureBox01) == false &&
					LocalPushManager.Instance.IsEnableLocalPushOption(LocalPushType.TreasureBox02) == false &&
					LocalPushManager.Instance.IsEnableLocalPushOption(LocalPushType.TreasureBox03) == false )
				{
					LocalPushManager.Instance.SetLocalPushOption(LocalPushType.TreasureBox01, true);
					LocalPushManager.Instance.SetLocalPushOption(LocalPushType.TreasureBox02, true);
					LocalPushManager.Instance.SetLocalPushOption(LocalPushType.TreasureBox03, true);
				}

				if ( LocalPushManager.Instance.IsEnableLocalPushOption(LocalPushType.GuildBattleTicket) == false )
				{
					LocalPushManager.Instance.SetLocalPushOption(LocalPushType.GuildBattleTicket, true);
				}
			}

			// Stamps the current execute version, so the block above runs only once per saved
			// data.
			if ( LocalDataContainer.AnalyticsInfoExecuteVersion != 17071200 )
			{
				LocalDataContainer.AnalyticsInfoExecuteVersion = 17071200;
			}

			// Saved before sending, so the new versions are stored even if the update event does
			// not go out.
			LocalDataContainer.SaveData();

			if ( update )
			{
				SendLogEventWithType( LogEventType.update );
			}
        }

        /// <summary>
        /// Asks the Android plugin for the advertising id on device; in the editor it returns an
        /// empty string.
        /// </summary>
        public string GetAdvertisingId()
        {
            string advertisingId = string.Empty;

			if ( UnityEngine.Application.isEditor == false )
			{
				advertisingId = AndroidPluginWrapper.GetAdvertisingId();
			}

			return advertisingId;
		}
		#endregion
	}

}
