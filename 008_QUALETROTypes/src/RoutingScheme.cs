namespace QUALETRO.Types
{
    /// <summary>
    /// Routing strategies for streaming.
    /// </summary>
    public enum RoutingScheme
    {
        /// <summary>
        /// Encoder and decoder initiate an exclusive point-to-point connection in the network with no interference from or to other parties.
        /// For example, other decoders or network equipment will not see the traffic between encoder and decoders.
        /// </summary>
        Unicast,

        /// <summary>
        /// Encoder sends a stream that will be seen by all the elements on the network. Decoders can receive it simultaneously with other decoders.
        /// Depending on the network topology, this may affect bandwidth; the encoder will send only a single copy and other network elements >(i.e. ethernet switch) will replicate/forward if needed. 
        /// </summary>
        Multicast,
        Destination,
        PortBased,
    }
}
