namespace Util.Net
{
    /// <summary>
    /// Defintion to handle events about network status changes
    /// </summary>
    /// <param name="sender">Sender of the event calls</param>
    /// <param name="e">Supporting arguments</param>
    public delegate void NetworkStatusChangedHandler(object sender, NetworkStatusChangedArgs e);
}
