/*
 * Shows a fixed-size window that looks like a game performance tuner, runs a short timed fake
 * progress sequence, and then replaces the whole view with a joke screen saying nothing on the PC
 * was changed. All drawing is done by hand in OnPaint from a few state fields: tab, the enabled
 * toggles, step, running and revealed. The mouse handlers hit-test the same hard-coded rectangles
 * the painter draws, so layout coordinates must be changed in both places together. The apply
 * button starts a timer whose ticks move step from 0 to 8, and at 8 the form switches to the
 * reveal state. Main can also drive that sequence directly as a self-test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

public class NovaTweaks : Form {
    public const string Punchline = "HAHAHAHA EL TONIO CI HA PROVATO HAHAAAAAAAAAAA";
    readonly Color bg = Color.FromArgb(10,15,18), mint = Color.FromArgb(172,242,205);
    readonly Color muted = Color.FromArgb(125,148,135), line = Color.FromArgb(34,49,41);
    readonly string[] tabs = {"Overview","Performance","Input & latency","Profiles"};
    /// <summary>
    /// Module toggles share their index order with names and desc in OnPaint and with the card hit
    /// rectangles; the third starts off, so the active-modules card first reads 02 / 03.
    /// </summary>
    readonly bool[] enabled = {true,true,false};
    readonly Timer timer = new Timer();
    readonly ComboBox profiles = new ComboBox(); readonly Button apply = new Button();
    /// <summary>
    /// step counts timer ticks from 0 to 8; Advance clears running when it sets revealed, so the
    /// two are never both true.
    /// </summary>
    int step=0, tab=0; bool running=false, revealed=false; string profile="Competitive";
    public NovaTweaks() {
        Text="NOVA — Performance Suite"; ClientSize=new Size(1060,720); FormBorderStyle=FormBorderStyle.FixedSingle;
        MaximizeBox=false; StartPosition=FormStartPosition.CenterScreen; BackColor=bg; ForeColor=Color.White;
        Font=new Font("Segoe UI",10); DoubleBuffered=true; AutoScaleMode=AutoScaleMode.None;
        profiles.SetBounds(817,109,205,31); profiles.DropDownStyle=ComboBoxStyle.DropDownList;
        profiles.FlatStyle=FlatStyle.Flat; profiles.BackColor=Color.FromArgb(24,39,30); profiles.ForeColor=mint;
        profiles.Items.AddRange(new object[]{"Competitive","Balanced","Maximum performance"}); profiles.SelectedIndex=0;
        // OnPaint compares profile only against Balanced, so Competitive and Maximum performance
        // show identical figures.
        profiles.SelectedIndexChanged += (s,e) => { profile=profiles.Text; Invalidate(); }; Controls.Add(profiles);
        apply.SetBounds(768,629,254,48); apply.Text="APPLY OPTIMIZATIONS  >"; apply.BackColor=mint; apply.ForeColor=bg;
        apply.FlatStyle=FlatStyle.Flat; apply.FlatAppearance.BorderSize=0; apply.Font=new Font("Segoe UI",10,FontStyle.Bold); apply.Cursor=Cursors.Hand;
        // One button plays both roles: before the reveal it starts the sequence, and afterwards it
        // closes the form.
        apply.Click += (s,e) => { if(revealed) Close(); else BeginApply(); }; Controls.Add(apply);
        // Eight ticks at 420 ms give roughly 3.4 seconds between pressing apply and the reveal.
        timer.Interval=420; timer.Tick += (s,e) => Advance();
    }
    /// <summary>
    /// Returns early if a run is already going, and refuses to start with all three toggles off;
    /// the combo and button are disabled so inputs cannot change mid-run.
    /// </summary>
    void BeginApply(){ if(running)return; if(!(enabled[0]||enabled[1]||enabled[2])){MessageBox.Show(this,"Seleziona almeno un modulo.","NOVA",MessageBoxButtons.OK,MessageBoxIcon.Information);return;} step=0; running=true; profiles.Enabled=false; apply.Enabled=false; apply.Text="PREPARING..."; timer.Start(); Invalidate(); }
    /// <summary>
    /// The percentage uses integer division, e.g. step 3 gives 300/8 = 37%. On the eighth tick the
    /// timer stops, the combo is hidden, and the button is re-enabled and moved to the centre of
    /// the reveal screen.
    /// </summary>
    void Advance(){ if(!running)return; step++; if(step>=8){ timer.Stop(); running=false; revealed=true; profiles.Visible=false; apply.Enabled=true; apply.SetBounds(365,591,330,50); apply.Text="OK TONIO, MI HAI FREGATO"; } else apply.Text="APPLYING... "+(step*100/8)+"%"; Invalidate(); }
    /// <summary>
    /// The timer is held only in a field, not in a components container, so it is disposed here
    /// explicitly.
    /// </summary>
    protected override void Dispose(bool disposing){ if(disposing) timer.Dispose(); base.Dispose(disposing); }
    /// <summary>
    /// Each call creates and disposes its own font and brush, so callers pass plain sizes and
    /// colours and hold no GDI objects.
    /// </summary>
    void TextAt(Graphics g,string text,float x,float y,float size,Color color,bool bold=false){ using(Font f=new Font("Segoe UI",size,bold?FontStyle.Bold:FontStyle.Regular)) using(SolidBrush b=new SolidBrush(color)) g.DrawString(text,f,b,x,y); }
    void BlockText(Graphics g,string text,RectangleF box,float size,Color color,bool bold=false,bool center=false){ using(Font f=new Font("Segoe UI",size,bold?FontStyle.Bold:FontStyle.Regular)) using(SolidBrush b=new SolidBrush(color)) using(StringFormat fmt=new StringFormat()){ fmt.Alignment=center?StringAlignment.Center:StringAlignment.Near; fmt.LineAlignment=center?StringAlignment.Center:StringAlignment.Near; g.DrawString(text,f,b,box,fmt);} }
    void Rect(Graphics g,Color color,int x,int y,int w,int h){ using(SolidBrush b=new SolidBrush(color)) g.FillRectangle(b,x,y,w,h); }
    void Border(Graphics g,int x,int y,int w,int h){ using(Pen p=new Pen(line)) g.DrawRectangle(p,x,y,w,h); }
    /// <summary>
    /// An 18 px pen with round caps drawn from x+9 to x+29 yields a pill spanning x to x+38; the 12
    /// px knob sits at x+23 when on and x+3 when off.
    /// </summary>
    void Toggle(Graphics g,int x,int y,bool on){ using(Pen p=new Pen(on?mint:Color.FromArgb(55,73,62),18)){ p.StartCap=p.EndCap=LineCap.Round; g.DrawLine(p,x+9,y+9,x+29,y+9);} using(SolidBrush b=new SolidBrush(on?Color.FromArgb(15,45,28):Color.FromArgb(142,159,149))) g.FillEllipse(b,x+(on?23:3),y+3,12,12); }
    protected override void OnPaint(PaintEventArgs e){ base.OnPaint(e); Graphics g=e.Graphics; g.SmoothingMode=SmoothingMode.AntiAlias; g.TextRenderingHint=TextRenderingHint.ClearTypeGridFit;
        // In the reveal state the dashboard is skipped entirely and only the joke screen is
        // painted.
        if(revealed){ PaintReveal(g);return;} Rect(g,Color.FromArgb(13,21,17),0,0,214,720); using(Pen p=new Pen(line)){g.DrawLine(p,214,0,214,720); g.DrawLine(p,214,76,1060,76);} TextAt(g,"И",27,28,25,mint,true); TextAt(g,"NOVA",69,31,21,Color.White,true); TextAt(g,"PERFORMANCE SUITE",29,76,8,muted); TextAt(g,"WORKSPACE",29,132,8,muted,true);
        // Tab rows start at y 166 and are spaced 50 px apart; OnMouseDown and OnMouseMove rebuild
        // the same rectangles.
        for(int i=0;i<4;i++){ if(tab==i)Rect(g,Color.FromArgb(29,47,35),16,166+i*50,181,41); TextAt(g,new[]{"▦","↗","ϟ","◎"}[i],29,176+i*50,13,tab==i?mint:muted); TextAt(g,tabs[i],57,177+i*50,10,tab==i?mint:muted,tab==i); }
        Rect(g,Color.FromArgb(20,34,25),22,565,168,69); TextAt(g,"FORTNITE",35,578,10,Color.FromArgb(198,221,208),true); TextAt(g,"Desktop profile",35,601,8,muted); TextAt(g,"NOVA DESKTOP / v2.0.0",25,670,8,muted);
        TextAt(g,"Workspace  /  "+tabs[tab],248,28,10,muted); TextAt(g,"LOCAL SESSION",914,30,8,mint,true); TextAt(g,tab==0?"Performance overview":tabs[tab],248,106,24,Color.FromArgb(236,245,239),true); TextAt(g,"Your setup. Your rules.",250,149,10,muted);
        // Active modules counts true toggles with two digits, e.g. two on gives 02 / 03; frame
        // times equal 1000 divided by the frame rate (1000/240 = 4.17, 1000/360 = 2.78).
        string[] l={"TARGET FRAMERATE","FRAME TIME","ACTIVE MODULES"}, v={profile=="Balanced"?"240 FPS":"360 FPS",profile=="Balanced"?"4.17 ms":"2.78 ms",(Convert.ToInt32(enabled[0])+Convert.ToInt32(enabled[1])+Convert.ToInt32(enabled[2])).ToString("00")+" / 03"};
        for(int i=0;i<3;i++){ int x=250+i*262; Rect(g,Color.FromArgb(16,25,20),x,193,248,113); Border(g,x,193,248,113); TextAt(g,l[i],x+19,210,8,muted,true); TextAt(g,v[i],x+17,235,27,i==2?Color.White:mint); TextAt(g,i==2?"Configure modules below":"Profile preview",x+20,282,8,muted); }
        Rect(g,Color.FromArgb(13,22,17),250,326,772,138); Border(g,250,326,772,138); TextAt(g,"Frame consistency",269,342,10,Color.FromArgb(186,210,195),true); TextAt(g,"PREVIEW / SIMULATED DATA",845,345,7,muted);
        using(Pen grid=new Pen(Color.FromArgb(31,51,38))){ g.DrawLine(grid,270,390,1002,390); g.DrawLine(grid,270,417,1002,417); g.DrawLine(grid,270,443,1002,443);}
        // The chart is invented: 62 points 12 px apart span x 270 to 1002. y climbs 47 px over the
        // first 25 points and then stays level, plus a fixed jitter of (i*13%11)-5 in -5..5; e.g.
        // i=1 gives 430-1.88+2-5 = 425.12.
        PointF[] pts=new PointF[62]; for(int i=0;i<pts.Length;i++){ float y=430-(float)(Math.Min(1,i/25.0)*47)+(i*13%11)-5; pts[i]=new PointF(270+i*12,y);} using(Pen p=new Pen(mint,2))g.DrawLines(p,pts);
        TextAt(g,"OPTIMIZATION MODULES",250,488,8,muted,true); string[] names={"Performance profile","Input response","Network profile"}, desc={"Frame pacing & rendering profile","Mouse & keyboard response profile","Connection configuration profile"};
        for(int i=0;i<3;i++){ int x=250+i*262; Rect(g,Color.FromArgb(17,28,21),x,515,248,86); Border(g,x,515,248,86); TextAt(g,names[i],x+14,529,10,Color.FromArgb(213,230,219),true); BlockText(g,desc[i],new RectangleF(x+14,554,175,36),8,muted); Toggle(g,x+196,547,enabled[i]); }
        // Math.Min keeps the index within the eight messages even if step ever reaches 8 while
        // running.
        string status=!running?"Ready to configure":new[]{"Preparing profile...","Initializing modules...","Validating configuration...","Preparing performance profile...","Preparing input response...","Preparing network profile...","Finalizing session...","Almost there..."}[Math.Min(step,7)];
        TextAt(g,status,250,637,11,Color.FromArgb(195,218,202),true); TextAt(g,running?"Please wait — "+(step*100/8)+"%":"Select your modules, then apply your profile.",250,661,9,muted);
        // The bar fill is 772*step/8 in integer pixels, e.g. 386 at step 4.
        if(running){ Rect(g,line,250,688,772,3); Rect(g,mint,250,688,772*step/8,3);} else TextAt(g,"DEMO BUILD / UI SIMULATION",250,696,7,Color.FromArgb(66,89,75));
    }
    void PaintReveal(Graphics g){ using(LinearGradientBrush b=new LinearGradientBrush(ClientRectangle,Color.FromArgb(18,43,28),bg,65f))g.FillRectangle(b,ClientRectangle); TextAt(g,"N / NOVA LABS",38,29,12,mint,true); TextAt(g,"PRANK COMPLETE",887,33,8,muted,true);
        using(Pen p=new Pen(mint,3))g.DrawEllipse(p,492,133,76,76); BlockText(g,":)",new RectangleF(492,132,76,76),29,mint,true,true); BlockText(g,"TONIO GOT SCAMMED",new RectangleF(70,245,920,65),39,mint,true,true);
        BlockText(g,Punchline,new RectangleF(150,331,760,120),27,Color.White,true,true); BlockText(g,"Hai scaricato +0 FPS e +1000 aura di tonio.",new RectangleF(100,470,860,40),17,mint,false,true);
        BlockText(g,"Zero tweaks. Zero modifiche al PC. Era tutta una trollata.",new RectangleF(100,523,860,35),11,muted,false,true);
    }
    /// <summary>
    /// Clicks do nothing while running or revealed; a click inside a tab row selects that tab.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e){ base.OnMouseDown(e); if(running||revealed)return; for(int i=0;i<4;i++)if(new Rectangle(16,166+i*50,181,41).Contains(e.Location)){tab=i;Invalidate();}
        // A click anywhere on a module card flips its toggle, not only on the switch itself.
        for(int i=0;i<3;i++)if(new Rectangle(250+i*262,515,248,86).Contains(e.Location)){enabled[i]=!enabled[i];Invalidate();} }
    /// <summary>
    /// The hand cursor appears over exactly the regions OnMouseDown reacts to, and the default
    /// cursor everywhere else.
    /// </summary>
    protected override void OnMouseMove(MouseEventArgs e){ base.OnMouseMove(e); bool c=false; if(!running&&!revealed){ for(int i=0;i<4;i++)c|=new Rectangle(16,166+i*50,181,41).Contains(e.Location); for(int i=0;i<3;i++)c|=new Rectangle(250+i*262,515,248,86).Contains(e.Location);} Cursor=c?Cursors.Hand:Cursors.Default; }
    /// <summary>
    /// Escape closes the form in any state, including in the middle of a run.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData){ if(keyData==Keys.Escape){Close();return true;} return base.ProcessCmdKey(ref msg,keyData); }
    [STAThread] public static void Main(string[] args){ Application.EnableVisualStyles(); Application.SetCompatibleTextRenderingDefault(false);
        // The self-test runs only when the sole argument is --self-test. It calls Advance eight
        // times directly instead of waiting for timer ticks, exits with code 1 unless the form
        // ends revealed, idle and with the button enabled, and otherwise returns with code 0.
        if(args.Length==1 && args[0]=="--self-test"){ using(var w=new NovaTweaks()){ w.BeginApply(); for(int i=0;i<8;i++)w.Advance(); if(!w.revealed||w.running||!w.apply.Enabled) Environment.Exit(1);} return; }
        Application.Run(new NovaTweaks()); }
}
