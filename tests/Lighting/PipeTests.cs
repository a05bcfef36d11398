/*
 * Sends a lighting command from PipeClientV2 to PipeServerV2 over a named pipe, and checks how the
 * client behaves when nothing listens on the name. Each test builds its pipe name from a fresh
 * GUID, so parallel runs and a real background process do not share a pipe. The server's callback
 * completes a TaskCompletionSource, and the test awaits it with its own timeout, so a lost message
 * fails the test instead of hanging it.
 */
using System;
using System.Threading.Tasks;
using IXVEVO.Omen.Core.Common.PipeUtility;
using IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Enums;
using Xunit;

namespace IXVEVO.Tests.Lighting
{
    /// <summary>
    /// The lighting background processes are reached over named pipes: a command and its
    /// parameter sent by the client arrive at the server; with no server the send reports failure.
    /// </summary>
    public class PipeTests
    {
        [Fact]
        public async Task LightBarRefresh_ArrivesAtTheBackgroundProcess()
        {
            string pipeName = "IXVEVO.Tests.DojoLightingBg" + Guid.NewGuid().ToString("N");
            // TrySetResult is used rather than SetResult, so a second delivery to the same server
            // does not throw inside the callback.
            var received = new TaskCompletionSource<PerseusRevMsg>();
            var server = new PipeServerV2(pipeName, msg => received.TrySetResult((PerseusRevMsg)msg));
            server.StartServer();
            var client = new PipeClientV2(pipeName);

            bool sent = await client.SendMsgAsync(new PerseusRevMsg { FuncType = (int)LightBarActions.Refresh, SendParameter = "{\"Brightness\":100}" }, 5000);
            // The wait is bounded separately from the send, because a send that succeeds does not
            // by itself prove the server's callback has run.
            PerseusRevMsg message = await received.Task.WaitAsync(TimeSpan.FromSeconds(5));

            Assert.True(sent);
            Assert.Equal((int)LightBarActions.Refresh, message.FuncType);
            Assert.Equal("{\"Brightness\":100}", message.SendParameter);
        }

        [Fact]
        public async Task Send_WithNoBackgroundProcess_ReportsFailure()
        {
            var client = new PipeClientV2("IXVEVO.Tests.NoServer" + Guid.NewGuid().ToString("N"), null, false);

            Assert.False(client.IsServerExist());
            Assert.False(await client.SendMsgAsync(new PerseusRevMsg { FuncType = (int)AudioPulseActionType.StopAudioPulseEffect }, 200));
        }
    }
}
