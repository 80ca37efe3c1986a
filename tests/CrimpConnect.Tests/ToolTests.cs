/*
 * Tests the tool link over the memory file that Env.Plug writes: reading cycles through
 * UserDataMemory, reading after the file is deleted, and USBToolWatcher events as the file
 * disappears and returns. Read starts a read and blocks on a ManualResetEvent set by OnReadEnd,
 * for up to 10 seconds.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace CrimpConnect.Tests
{
    /// <summary>The tool link: UserDataMemory and USBToolWatcher over the tool's stand-in.</summary>
    public class ToolTests
    {
        private static UserDataMemory Read(UserDataMemory memory)
        {
            ManualResetEvent done = new ManualResetEvent(false);
            // The handler is added before Read and removed after, so it does not outlive this
            // call.
            UserDataMemory.ReadEnd end = () => done.Set();
            memory.OnReadEnd += end;
            memory.Read();
            Assert.True(done.WaitOne(10000));
            memory.OnReadEnd -= end;
            return memory;
        }

        [Fact]
        public void ReadGivesEveryCycleWithTheForceScaled()
        {
            Env.Plug();
            UserDataMemory memory = Read(new UserDataMemory(new USBToolDevice(0x03EB, 0x0003)));
            Assert.Equal(5, memory.UserData.Count);
            Assert.Equal(5, memory.GetCount());
            Assert.Equal(new DateTime(2026, 11, 2, 8, 16, 10), memory.UserData[1].datetime);
            Assert.Equal(1, memory.UserData[1].crimp_state);
            Assert.Equal(240, memory.UserData[1].imax);
            // 610 * 1.103 = 672.83, truncated by the cast to 672.
            Assert.Equal((int)(610 * 1.103), memory.UserData[1].fmax);
            Assert.Equal(217, memory.UserData[1].vbat);
            Assert.Equal(22, memory.UserData[1].tbat);
            // The third cycle line ends in 170, which is 0xAA.
            Assert.Equal(0xAA, memory.UserData[2].warning);
            Assert.False(memory.isReadRunning);
        }

        [Fact]
        public void ToolUnpluggedDuringTheReadGivesNoHistory()
        {
            Env.Plug();
            UserDataMemory memory = new UserDataMemory(new USBToolDevice(0x03EB, 0x0003));
            // The file is deleted after the memory object is built but before the read.
            File.Delete(Env.ToolFile);
            Assert.Null(Read(memory).UserData);
            Assert.Equal(0, memory.GetCount());
        }

        [Fact]
        public void WatcherTellsWhenTheToolIsUnpluggedAndPluggedAgain()
        {
            Env.Plug();
            USBToolWatcher watcher = new USBToolWatcher();
            ManualResetEvent connected = new ManualResetEvent(false);
            ManualResetEvent disconnected = new ManualResetEvent(false);
            string device = null;
            watcher.EventToolConnected += (sender, e) => { device = e.Device; connected.Set(); };
            watcher.EventToolDisconnected += (sender, e) => disconnected.Set();
            File.Delete(Env.ToolFile);
            Assert.True(disconnected.WaitOne(10000));
            // Removing the file must not have raised a connect event.
            Assert.False(connected.WaitOne(0));
            // Plugging again rewrites the file, which should raise the connect event.
            Env.Plug();
            Assert.True(connected.WaitOne(10000));
            Assert.Contains("VID_03EB", device);
        }
    }
}
