using System;
using dradaria.agent.module.tunnel_common.session;

namespace dradaria.agent.module.tunnel_common.interfaces
{
	/// <summary>Work that a thread of the tunnel's thread pool runs until it ends or is broken off.</summary>
	public interface ICommand
	{
		void execute();
		void breakCommand();
	}

	public interface IObserver
	{
		void update();
		void update(Object object_Renamed);
	}

	public interface ISubject
	{
		void register1(IObserver observer);
		void removeObserver1(IObserver observer);
		void removeObservers1();
		void notify1();
	}

	/// <summary>The relay of one session between the tunnel and the local application.</summary>
	public interface IHandler
	{
		void add(TunnelData tunnelData);
		void start();
		void shutdown();
		bool isStarted();
	}

	/// <summary>What the client and target sides share: sending application bytes and ending a session.</summary>
	public interface IImplCommon
	{
		void createResponse(sbyte[] buffer, int dataSize, Session session);
		void endAllSession(Session session);
	}

	/// <summary>A tunnel the TunnelManager keeps while it carries a remote-control connection.</summary>
	public interface ITunnel
	{
		bool isStarted();
		bool isStopped();
		DateTime LastUpdated { get; }
		void stop();
	}

	public struct ICharactersEncoding_Fields
	{
		public const string CS_ISO_8859_1 = "ISO-8859-1";
	}
}
