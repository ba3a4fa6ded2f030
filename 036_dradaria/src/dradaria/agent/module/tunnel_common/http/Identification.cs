namespace dradaria.agent.module.tunnel_common.http
{
	/// <summary>The uuid of the target (the agent's end) of a tunnel.</summary>
	public class TargetIdentification
	{
		public TargetIdentification(string uuid)
		{
			UUID = uuid;
		}

		public string UUID { get; private set; }
	}

	/// <summary>The uuid of the client (the technician's end) of a tunnel.</summary>
	public class ClientIdentification
	{
		public ClientIdentification(string uuid)
		{
			UUID = uuid;
		}

		public string UUID { get; private set; }
	}
}
