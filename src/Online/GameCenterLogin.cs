/*
 * Provides Game Center sign-in helpers. GameCenterSignature.Generate as shown always reports
 * failure with a fixed message. GameCenterLogin.Generate passes its static OnSucceeded and
 * OnFailed into it, and those forward to funcSucceed and funcFailed, which must be assigned before
 * Generate is called. Authenticate reports success at once for a signed-in local user and
 * otherwise starts Unity's Game Center authentication.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using AOT;
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;

namespace Online
{
    public class GameCenterSignature
    {
        public delegate void OnSucceeded(string PublicKeyUrl, ulong timestamp, string signature, string salt, string playerID, string bundleID);
        public delegate void OnFailed(string Reason);
        public static void Generate(OnSucceeded OnSucceeded, OnFailed OnFailed)
        {
            // The success delegate is never invoked here.
            OnFailed("GameCenter authentication is only available for iOS");
        }
    }

    public class GameCenterLogin
    {
        public delegate void DelegateSucceeded(string PublicKeyUrl, ulong timestamp, string signature, string salt, string playerID, string bundleID);
        public delegate void DelegateFailed(string Reason);

        public static DelegateSucceeded funcSucceed;
        public static DelegateFailed funcFailed;

        /// <summary>
        /// MonoPInvokeCallback marks a static method so it can be called from native code under AOT
        /// compilation.
        /// </summary>
        [MonoPInvokeCallback(typeof(GameCenterSignature.OnSucceeded))]
        static void OnSucceeded(string PublicKeyUrl, ulong timestamp, string signature, string salt, string playerID, string bundleID)
        {
            funcSucceed(PublicKeyUrl, timestamp, signature, salt, playerID, bundleID);
        }

        [MonoPInvokeCallback(typeof(GameCenterSignature.OnFailed))]
        static void OnFailed(string Reason)
        {
            funcFailed(Reason);
        }

        public static void Generate()
        {
            GameCenterSignature.Generate(OnSucceeded, OnFailed);
        }

        public static void Authenticate(Action<bool> callback)
        {
            // A fresh GameCenterPlatform is created on each call; the authenticated state is read
            // from its localUser.
            GameCenterPlatform localUser = new GameCenterPlatform();
            if (localUser.localUser.authenticated)
            {
                // An already signed-in player gets an immediate true, without another
                // authentication round.
                if (callback != null) callback(true);
            }
            else localUser.localUser.Authenticate(callback);
        }
    }
}
