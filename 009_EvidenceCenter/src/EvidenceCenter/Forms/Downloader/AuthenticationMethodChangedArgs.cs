/*
 * Carries the key of a newly chosen authentication method, together with the protocol that offers
 * it, as event data; only the key can be read from outside.
 */
using System;
using BradaLin.Gui;
using Telerik.WinControls.UI;

namespace EvidenceCenter.Forms.Downloader
{
    internal class AuthenticationMethodChangedArgs : EventArgs
    {
        private Protocol _cloudProtocol;
        private string _authenticationMethod;

        public AuthenticationMethodChangedArgs(Protocol cloudProtocol, string authenticationMethod)
        {
            _cloudProtocol = cloudProtocol;
            _authenticationMethod = authenticationMethod;
        }
        
        public string AuthenticationMethodKey
        {
            get { return _authenticationMethod; }
        }
    } 
}
