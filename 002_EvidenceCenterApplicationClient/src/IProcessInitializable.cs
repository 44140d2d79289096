/*
 * Context a worker gets: Initialize prepares the environment, and sources are registered by disk
 * object or id.
 */
namespace EvidenceCenter.ApplicationClient
{
    using System;
    using EvidenceCenter.Base;

    public interface IProcessInitializable : IDisposable
    {
        bool Initialize();
        string LogFile { get; set; }

        void RegisterSingleSource(IDisk disk);
        void RegisterSingleSource(int diskId);
    }
}
