/*
 * These xUnit tests drive a NovaTweaks form through a nested subclass. The subclass shows the
 * form, pumps the message loop, reads private fields by reflection and calls the protected mouse,
 * key and paint handlers with synthetic events. Each test creates and disposes its own form, and
 * the last test runs the built assembly as a separate process.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class NovaTweaksTests {
    class Nova : NovaTweaks {
        public Nova(){ Show(); Application.DoEvents(); }
        /// <summary>
        /// Reads a non-public instance field declared on NovaTweaks. If a field is renamed,
        /// GetField returns null and the call throws.
        /// </summary>
        public T Get<T>(string name) => (T)typeof(NovaTweaks).GetField(name,BindingFlags.NonPublic|BindingFlags.Instance).GetValue(this);
        public ComboBox Profiles => Get<ComboBox>("profiles"); public Button Apply => Get<Button>("apply"); public bool[] Modules => Get<bool[]>("enabled");
        public void Down(int x,int y){ OnMouseDown(new MouseEventArgs(MouseButtons.Left,1,x,y,0)); }
        public Cursor Hover(int x,int y){ OnMouseMove(new MouseEventArgs(MouseButtons.None,0,x,y,0)); return Cursor; }
        public bool Escape(){ var m=new Message(); return ProcessCmdKey(ref m,Keys.Escape); }
        public void Draw(){ using(var b=new Bitmap(1060,720)) using(var g=Graphics.FromImage(b)) OnPaint(new PaintEventArgs(g,ClientRectangle)); }
        /// <summary>
        /// Pumps messages so the form's timers can fire, stopping once done is true or after ten
        /// seconds; the final assert turns a timeout into a failure.
        /// </summary>
        public void Wait(Func<bool> done){ for(var end=DateTime.Now.AddSeconds(10);!done()&&DateTime.Now<end;) Application.DoEvents(); Assert.True(done()); }
    }

    [Fact] public void StartsOnOverview(){ using(var f=new Nova()){
        Assert.Equal(new object[]{"Competitive","Balanced","Maximum performance"},f.Profiles.Items.Cast<object>());
        Assert.Equal("Competitive",f.Profiles.Text); Assert.Equal("APPLY OPTIMIZATIONS  >",f.Apply.Text); Assert.Equal(0,f.Get<int>("tab")); f.Draw(); } }

    /// <summary>
    /// y = 166 + 2*50 + 20 = 286, which the test expects to land on tab 2.
    /// </summary>
    [Fact] public void TabClickSelectsTab(){ using(var f=new Nova()){ f.Down(100,166+2*50+20); Assert.Equal(2,f.Get<int>("tab")); } }

    [Fact] public void ProfileDropdownChangesProfile(){ using(var f=new Nova()){ f.Profiles.SelectedIndex=1; Assert.Equal("Balanced",f.Get<string>("profile")); } }

    [Fact] public void CardClickTogglesModule(){ using(var f=new Nova()){
        // x = 250 + 2*262 + 100 = 874, which the test expects to hit card index 2; the second
        // click toggles it back.
        f.Down(250+2*262+100,550); Assert.True(f.Modules[2]); f.Down(250+2*262+100,550); Assert.False(f.Modules[2]); } }

    [Fact] public void HoverShowsHandOverTabsAndCards(){ using(var f=new Nova()){
        Assert.Equal(Cursors.Hand,f.Hover(100,180)); Assert.Equal(Cursors.Hand,f.Hover(300,550)); Assert.Equal(Cursors.Default,f.Hover(600,400)); } }

    [Fact] public void ApplyRunsEightStepsToRevealAndItsButtonCloses(){ using(var f=new Nova()){
        f.Apply.PerformClick(); Assert.Equal("PREPARING...",f.Apply.Text); Assert.False(f.Profiles.Enabled);
        // While applying, clicks still toggle modules but hover shows no hand cursor.
        f.Down(300,550); Assert.True(f.Modules[0]); Assert.Equal(Cursors.Default,f.Hover(300,550));
        f.Wait(() => f.Apply.Text=="APPLYING... 12%"); f.Draw();
        f.Wait(() => f.Get<bool>("revealed")); Assert.False(f.Profiles.Visible); Assert.True(f.Apply.Enabled);
        Assert.Equal("OK TONIO, MI HAI FREGATO",f.Apply.Text); f.Draw();
        f.Apply.PerformClick(); Assert.True(f.IsDisposed); } }

    /// <summary>
    /// The timer closes every other open form every 300 ms, so the modal message box that
    /// PerformClick shows can return.
    /// </summary>
    [Fact] public void ApplyWithNoModuleOnOnlyShowsMessage(){ using(var f=new Nova()) using(var t=new Timer{Interval=300}){
        f.Modules[0]=f.Modules[1]=false; bool shown=false;
        t.Tick += (s,e) => { foreach(var m in Application.OpenForms.Cast<Form>().Where(m => m!=f).ToList()){ shown=true; m.Close(); } };
        t.Start(); f.Apply.PerformClick(); t.Stop();
        Assert.True(shown); Assert.False(f.Get<bool>("running")); Assert.Equal("APPLY OPTIMIZATIONS  >",f.Apply.Text); } }

    [Fact] public void EscapeCloses(){ using(var f=new Nova()){ Assert.True(f.Escape()); Assert.True(f.IsDisposed); } }

    [Fact] public void SelfTestExitsZero(){
        // Under Mono, the assembly path is passed in quotes to the mono executable.
        string exe=typeof(NovaTweaks).Assembly.Location; bool mono=Type.GetType("Mono.Runtime")!=null;
        using(var p=Process.Start(new ProcessStartInfo(mono?"mono":exe,(mono?"\""+exe+"\" ":"")+"--self-test"){UseShellExecute=false})){ Assert.True(p.WaitForExit(60000)); Assert.Equal(0,p.ExitCode); } }
}
