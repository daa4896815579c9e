/*
 * Repeats the _Continuance event while the button is held: MouseDown starts a timer, each Tick
 * raises the event once, and MouseUp clears the flag and stops the timer. The first event fires on
 * the first tick, the next about 500 ms later, and the rest at a 1 ms interval until release.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace QuaveZa
{
	public class Control_ContinuanceButton : System.Windows.Forms.Button
	{
		public event EventHandler _Continuance;		//	長押しの連続発生イベント（引数なし）
		private Timer ContinuanceTimer = new Timer();	//	長押しの連続発生判定用
		private bool MouseDownFlag;						//	MouseDown指示
		/// <summary>
		/// Counts events raised since the last MouseDown; only the values 1 and 2 change the
		/// interval.
		/// </summary>
		private int ContinuanceCount;					//	長押し連続発生のタイミング
		private IContainer components;
	
		public Control_ContinuanceButton()
		{
			InitializeComponent();			//	Form Element 初期化
			this.MouseDown += new MouseEventHandler(Control_ContinuanceButton_MouseDown);
			this.MouseUp += new MouseEventHandler(Control_ContinuanceButton_MouseUp);
			ContinuanceTimer.Enabled = false;
			ContinuanceTimer.Tick += new EventHandler(ContinuanceTimer_Tick);
		}
		
		// 長押し連続動作の終了
		private void ContinuanceEnd()
		{
			ContinuanceTimer.Enabled = false;
			MouseDownFlag =false;
		}
		
		// 動作終了
		void Control_ContinuanceButton_MouseUp(object sender, MouseEventArgs e)
		{		
			ContinuanceEnd();
		}
				
		void Control_ContinuanceButton_MouseDown(object sender, MouseEventArgs e)
		{
			//	ここから動作開始
			MouseDownFlag = true;
			ContinuanceCount	= 0;
			ContinuanceTimer.Interval = 1 ;
			ContinuanceTimer.Enabled  = true ;
		}

		void ContinuanceTimer_Tick(object sender, System.EventArgs e)
		{
			//	マウスダウンフラグが下がったら終わる
			if (!MouseDownFlag)
			{
				ContinuanceEnd();
				return;
			}
			//	タイマを一度無効にして、イベントを発生（Invokeで実装側に処理を委ねる）
			ContinuanceTimer.Enabled = false;
			try
			{
			_Continuance.Invoke(new Object(), EventArgs.Empty);	
			}
			catch(Exception)
			{}
			//	マウスダウンフラグが下がってたら終わる（サービスルーチンでマウスを離されたりした場合）
			if (!MouseDownFlag)
			{
				ContinuanceEnd();
				return;
			}
			
			//	一定間隔で2回やったら、16msで連続する
			switch (++ContinuanceCount)
			{
			//	1発目 ＝＞ 500ms後に次が発生
				case 1:ContinuanceTimer.Interval = 500; break;
			//	2発目 ＝＞ 16ms周期で発生継続
				case 2:ContinuanceTimer.Interval = 1; break;
			}

			//	処理が終わったら再度発生する
			ContinuanceTimer.Enabled  = true ;
		}
	
		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
				components.Dispose();
			base.Dispose(disposing);
		}
		
		private void InitializeComponent(){
			this.SuspendLayout();		
			//	
			// Control_ContinuanceButton
			//	
			this.Name = "Control_ContinuanceButton";
			this.ResumeLayout(false);
		}
	}
}
