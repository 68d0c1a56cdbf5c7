/*
 * Shows every rank and number pair in a list box; the window owns the LuckyNumbers list, and
 * NumberEditDialog receives the window so it can reach that list through GetLuckyNumbers. At start
 * a dialog is built only to fill the list, and the edit button opens one modally. After each
 * dialog the list box is rebuilt from the list, since the dialog changes the shared list and not
 * the list box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NengaSharp
{
	/// <summary>
	/// 当選番号の一覧を表示するメインウィンドウです。
	/// </summary>
	public class MainWindow : Form
	{
		/// <summary>
		/// 当選番号のリスト
		/// </summary>
		private LuckyNumbers luckyNumbers = new LuckyNumbers();

		// 以下コントロール
		private System.Windows.Forms.ListBox numberList;
		private System.Windows.Forms.Button editButton;

		/// <summary>
		/// ウィンドウを初期化するコンストラクタです。
		/// </summary>
		public MainWindow()
		{
			InitializeComponent();

			// 保存された当選番号をダイアログ経由で読み込む
			NumberEditDialog dialog = new NumberEditDialog(this);
			// The dialog is never shown here; it exists only for this call and is disposed right
			// after.
			dialog.UpdateLuckyNumbers();
			dialog.Dispose();
			ShowLuckyNumbers();
		}

		private void InitializeComponent() {
			this.numberList = new System.Windows.Forms.ListBox();
			this.editButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// numberList
			// 
			this.numberList.Location = new System.Drawing.Point(16, 16);
			this.numberList.Name = "numberList";
			this.numberList.Size = new System.Drawing.Size(200, 244);
			this.numberList.TabIndex = 0;
			// 
			// editButton
			// 
			this.editButton.Location = new System.Drawing.Point(232, 16);
			this.editButton.Name = "editButton";
			this.editButton.Size = new System.Drawing.Size(96, 23);
			this.editButton.TabIndex = 1;
			this.editButton.Text = "当選番号編集";
			this.editButton.Click += new System.EventHandler(this.editButton_Click);
			// 
			// MainWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(344, 276);
			this.Controls.Add(this.editButton);
			this.Controls.Add(this.numberList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "MainWindow";
			this.Text = "当選番号";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new MainWindow());
		}

		#region "public"
		/// <summary>
		/// 当選番号のリストを取得します。
		/// </summary>
		public LuckyNumbers GetLuckyNumbers() {
			return luckyNumbers;
		}
		#endregion

		#region "private"
		/// <summary>
		/// 当選番号のリストを一覧に表示します。
		/// </summary>
		private void ShowLuckyNumbers() {
			// Clearing first keeps a rebuild from appending a second copy of each row.
			numberList.Items.Clear();
			for(int i = 0; i < luckyNumbers.Count; i++) {
				RankAndNumber rankAndNumber = luckyNumbers.GetRankAndNumberOf(i);
				// For rank "1" and number "111" the row reads "1等 111".
				numberList.Items.Add(rankAndNumber.Rank + "等 " + rankAndNumber.Number);
			}
		}
		#endregion

		#region "イベントハンドラ"
		/// <summary>
		/// 当選番号編集ボタンをクリックしたときの処理を行います。
		/// </summary>
		private void editButton_Click(object sender, System.EventArgs e)
		{
			NumberEditDialog dialog = new NumberEditDialog(this);
			dialog.ShowDialog(this);
			dialog.Dispose();
			// Runs after the modal dialog returns, whether it saved or was cancelled; on cancel
			// the list is unchanged and the rebuild shows the same rows.
			ShowLuckyNumbers();
		}
		#endregion
	}
}
