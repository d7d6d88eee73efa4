internal static partial class PacketReader {
    /// <summary>
    /// Consumes nothing from the reader and returns a freshly constructed packet.
    /// </summary>
    private static void ReadStream(ServerLibrary.Packets.Reader reader, out ServerLibrary.Packets.ZoneClearPacket result) {
        result = new ServerLibrary.Packets.ZoneClearPacket();
    }
}
