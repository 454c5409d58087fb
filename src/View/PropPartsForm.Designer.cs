namespace TorviTra.View
{
	partial class PropPartsForm
	{
		private void InitializeComponent()
		{
			label1 = new System.Windows.Forms.Label();
			symbolTextbox = new System.Windows.Forms.TextBox();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			juzokuSakiComboBox = new System.Windows.Forms.ComboBox();
			cancelButton = new System.Windows.Forms.Button();
			okButton = new System.Windows.Forms.Button();
			propTabControl = new System.Windows.Forms.TabControl();
			partsPanel = new System.Windows.Forms.TabPage();
			postionTabPage = new System.Windows.Forms.TabPage();
			autoSizeHeightCheckBox = new System.Windows.Forms.CheckBox();
			nullOffsetCheckBox = new System.Windows.Forms.CheckBox();
			autoSizeWidthCheckBox = new System.Windows.Forms.CheckBox();
			heightTextBox = new System.Windows.Forms.TextBox();
			topTextBox = new System.Windows.Forms.TextBox();
			widthTextBox = new System.Windows.Forms.TextBox();
			leftTextBox = new System.Windows.Forms.TextBox();
			relativePartsVAlignComboBox = new System.Windows.Forms.ComboBox();
			referencePointVAlignComboBox = new System.Windows.Forms.ComboBox();
			referencePointAlignComboBox = new System.Windows.Forms.ComboBox();
			relativePartsReferencePointAlignComboBox = new System.Windows.Forms.ComboBox();
			relativePartsReferencePointVAlignComboBox = new System.Windows.Forms.ComboBox();
			relativePartsAlignComboBox = new System.Windows.Forms.ComboBox();
			label8 = new System.Windows.Forms.Label();
			label12 = new System.Windows.Forms.Label();
			label13 = new System.Windows.Forms.Label();
			label15 = new System.Windows.Forms.Label();
			label14 = new System.Windows.Forms.Label();
			label11 = new System.Windows.Forms.Label();
			label10 = new System.Windows.Forms.Label();
			label9 = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			colorTabPage = new System.Windows.Forms.TabPage();
			selectColorButton = new System.Windows.Forms.Button();
			label54 = new System.Windows.Forms.Label();
			label53 = new System.Windows.Forms.Label();
			label52 = new System.Windows.Forms.Label();
			label19 = new System.Windows.Forms.Label();
			label51 = new System.Windows.Forms.Label();
			label18 = new System.Windows.Forms.Label();
			label17 = new System.Windows.Forms.Label();
			label16 = new System.Windows.Forms.Label();
			keyPlateTextBox = new System.Windows.Forms.TextBox();
			yellowTextBox = new System.Windows.Forms.TextBox();
			magentaTextBox = new System.Windows.Forms.TextBox();
			blueTextBox = new System.Windows.Forms.TextBox();
			cyanTextBox = new System.Windows.Forms.TextBox();
			greenTextBox = new System.Windows.Forms.TextBox();
			redTextBox = new System.Windows.Forms.TextBox();
			mojiZokuseiTabPage = new System.Windows.Forms.TabPage();
			henkeiNumericUpDown = new System.Windows.Forms.NumericUpDown();
			copySizeButton = new System.Windows.Forms.Button();
			backTextBox = new System.Windows.Forms.TextBox();
			stringTextBox = new System.Windows.Forms.TextBox();
			frontTextBox = new System.Windows.Forms.TextBox();
			charSpacingTextBox = new System.Windows.Forms.TextBox();
			sujiFontSizeTextBox = new System.Windows.Forms.TextBox();
			oubunFontSizeTextBox = new System.Windows.Forms.TextBox();
			sujiBaseLineTextBox = new System.Windows.Forms.TextBox();
			oubunBaseLineTextBox = new System.Windows.Forms.TextBox();
			wabunBaseLineTextBox = new System.Windows.Forms.TextBox();
			wabunFontSizeTextBox = new System.Windows.Forms.TextBox();
			srcTextBox = new System.Windows.Forms.TextBox();
			label36 = new System.Windows.Forms.Label();
			label39 = new System.Windows.Forms.Label();
			label37 = new System.Windows.Forms.Label();
			label35 = new System.Windows.Forms.Label();
			label34 = new System.Windows.Forms.Label();
			label33 = new System.Windows.Forms.Label();
			label32 = new System.Windows.Forms.Label();
			label31 = new System.Windows.Forms.Label();
			label30 = new System.Windows.Forms.Label();
			label22 = new System.Windows.Forms.Label();
			label21 = new System.Windows.Forms.Label();
			label48 = new System.Windows.Forms.Label();
			label50 = new System.Windows.Forms.Label();
			label49 = new System.Windows.Forms.Label();
			label23 = new System.Windows.Forms.Label();
			label38 = new System.Windows.Forms.Label();
			label29 = new System.Windows.Forms.Label();
			label26 = new System.Windows.Forms.Label();
			label28 = new System.Windows.Forms.Label();
			label25 = new System.Windows.Forms.Label();
			label27 = new System.Windows.Forms.Label();
			label24 = new System.Windows.Forms.Label();
			label20 = new System.Windows.Forms.Label();
			henkeiComboBox = new System.Windows.Forms.ComboBox();
			charPacementComboBox = new System.Windows.Forms.ComboBox();
			textDirectionComboBox = new System.Windows.Forms.ComboBox();
			stringPositionComboBox = new System.Windows.Forms.ComboBox();
			sujiFontComboBox = new System.Windows.Forms.ComboBox();
			oubunFontComboBox = new System.Windows.Forms.ComboBox();
			srcFontComboBox = new System.Windows.Forms.ComboBox();
			wabunFontComboBox = new System.Windows.Forms.ComboBox();
			keisenTabPage = new System.Windows.Forms.TabPage();
			label41 = new System.Windows.Forms.Label();
			lineSizeTextBox = new System.Windows.Forms.TextBox();
			label40 = new System.Windows.Forms.Label();
			pictureTab = new System.Windows.Forms.TabPage();
			XYRaitoCheckBox = new System.Windows.Forms.CheckBox();
			motoGazoPixcelSizeLabel = new System.Windows.Forms.Label();
			motoGazoSizeLabel = new System.Windows.Forms.Label();
			label47 = new System.Windows.Forms.Label();
			sanshoButton = new System.Windows.Forms.Button();
			filePathTextBox = new System.Windows.Forms.TextBox();
			displayModeComboBox = new System.Windows.Forms.ComboBox();
			positionComboBox = new System.Windows.Forms.ComboBox();
			label43 = new System.Windows.Forms.Label();
			label45 = new System.Windows.Forms.Label();
			label44 = new System.Windows.Forms.Label();
			label42 = new System.Windows.Forms.Label();
			dbPage = new System.Windows.Forms.TabPage();
			dbComboBox = new System.Windows.Forms.ComboBox();
			label46 = new System.Windows.Forms.Label();
			propTabControl.SuspendLayout();
			partsPanel.SuspendLayout();
			postionTabPage.SuspendLayout();
			colorTabPage.SuspendLayout();
			mojiZokuseiTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)henkeiNumericUpDown).BeginInit();
			keisenTabPage.SuspendLayout();
			pictureTab.SuspendLayout();
			dbPage.SuspendLayout();
			SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(15, 19);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(87, 12);
			label1.TabIndex = 0;
			label1.Text = "部品の識別名称";
			// 
			// symbolTextbox
			// 
			symbolTextbox.Location = new System.Drawing.Point(144, 16);
			symbolTextbox.MaxLength = 20;
			symbolTextbox.Name = "symbolTextbox";
			symbolTextbox.Size = new System.Drawing.Size(158, 19);
			symbolTextbox.TabIndex = 1;
			symbolTextbox.Enter += new System.EventHandler(symbolTextbox_Enter);
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(15, 51);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(133, 12);
			label2.TabIndex = 0;
			label2.Text = "部品を識別する名称です。";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(15, 65);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(149, 12);
			label3.TabIndex = 0;
			label3.Text = "編集上の便宜上の情報です。";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(15, 91);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(181, 12);
			label4.TabIndex = 0;
			label4.Text = "※）ＤＢ項目名が直接設定されます。";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(33, 105);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(199, 12);
			label5.TabIndex = 0;
			label5.Text = "可変部品の名称編集は無効になります。";
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(15, 136);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(75, 12);
			label6.TabIndex = 0;
			label6.Text = "従属先の部品";
			// 
			// juzokuSakiComboBox
			// 
			juzokuSakiComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			juzokuSakiComboBox.FormattingEnabled = true;
			juzokuSakiComboBox.Location = new System.Drawing.Point(144, 133);
			juzokuSakiComboBox.Name = "juzokuSakiComboBox";
			juzokuSakiComboBox.Size = new System.Drawing.Size(158, 20);
			juzokuSakiComboBox.TabIndex = 2;
			// 
			// cancelButton
			// 
			cancelButton.Location = new System.Drawing.Point(299, 315);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new System.Drawing.Size(102, 29);
			cancelButton.TabIndex = 10;
			cancelButton.Text = "キャンセル";
			cancelButton.UseVisualStyleBackColor = true;
			cancelButton.Click += new System.EventHandler(cancelButton_Click);
			// 
			// okButton
			// 
			okButton.Location = new System.Drawing.Point(194, 315);
			okButton.Name = "okButton";
			okButton.Size = new System.Drawing.Size(102, 29);
			okButton.TabIndex = 9;
			okButton.Text = "OK";
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += new System.EventHandler(okButton_Click);
			// 
			// propTabControl
			// 
			propTabControl.Controls.Add(partsPanel);
			propTabControl.Controls.Add(postionTabPage);
			propTabControl.Controls.Add(colorTabPage);
			propTabControl.Controls.Add(mojiZokuseiTabPage);
			propTabControl.Controls.Add(keisenTabPage);
			propTabControl.Controls.Add(pictureTab);
			propTabControl.Controls.Add(dbPage);
			propTabControl.Location = new System.Drawing.Point(12, 12);
			propTabControl.Name = "propTabControl";
			propTabControl.SelectedIndex = 0;
			propTabControl.Size = new System.Drawing.Size(389, 297);
			propTabControl.TabIndex = 4;
			propTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(propTabControl_Selected);
			propTabControl.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(propTabControl_Deselecting);
			// 
			// partsPanel
			// 
			partsPanel.BackColor = System.Drawing.SystemColors.Control;
			partsPanel.Controls.Add(label1);
			partsPanel.Controls.Add(symbolTextbox);
			partsPanel.Controls.Add(label2);
			partsPanel.Controls.Add(juzokuSakiComboBox);
			partsPanel.Controls.Add(label3);
			partsPanel.Controls.Add(label6);
			partsPanel.Controls.Add(label5);
			partsPanel.Controls.Add(label4);
			partsPanel.Location = new System.Drawing.Point(4, 22);
			partsPanel.Name = "partsPanel";
			partsPanel.Padding = new System.Windows.Forms.Padding(3);
			partsPanel.Size = new System.Drawing.Size(381, 271);
			partsPanel.TabIndex = 0;
			partsPanel.Text = "部品";
			// 
			// postionTabPage
			// 
			postionTabPage.BackColor = System.Drawing.SystemColors.Control;
			postionTabPage.Controls.Add(autoSizeHeightCheckBox);
			postionTabPage.Controls.Add(nullOffsetCheckBox);
			postionTabPage.Controls.Add(autoSizeWidthCheckBox);
			postionTabPage.Controls.Add(heightTextBox);
			postionTabPage.Controls.Add(topTextBox);
			postionTabPage.Controls.Add(widthTextBox);
			postionTabPage.Controls.Add(leftTextBox);
			postionTabPage.Controls.Add(relativePartsVAlignComboBox);
			postionTabPage.Controls.Add(referencePointVAlignComboBox);
			postionTabPage.Controls.Add(referencePointAlignComboBox);
			postionTabPage.Controls.Add(relativePartsReferencePointAlignComboBox);
			postionTabPage.Controls.Add(relativePartsReferencePointVAlignComboBox);
			postionTabPage.Controls.Add(relativePartsAlignComboBox);
			postionTabPage.Controls.Add(label8);
			postionTabPage.Controls.Add(label12);
			postionTabPage.Controls.Add(label13);
			postionTabPage.Controls.Add(label15);
			postionTabPage.Controls.Add(label14);
			postionTabPage.Controls.Add(label11);
			postionTabPage.Controls.Add(label10);
			postionTabPage.Controls.Add(label9);
			postionTabPage.Controls.Add(label7);
			postionTabPage.Location = new System.Drawing.Point(4, 22);
			postionTabPage.Name = "postionTabPage";
			postionTabPage.Padding = new System.Windows.Forms.Padding(3);
			postionTabPage.Size = new System.Drawing.Size(381, 271);
			postionTabPage.TabIndex = 1;
			postionTabPage.Text = "位置／サイズ";
			// 
			// autoSizeHeightCheckBox
			// 
			autoSizeHeightCheckBox.AutoSize = true;
			autoSizeHeightCheckBox.Location = new System.Drawing.Point(301, 132);
			autoSizeHeightCheckBox.Name = "autoSizeHeightCheckBox";
			autoSizeHeightCheckBox.Size = new System.Drawing.Size(48, 16);
			autoSizeHeightCheckBox.TabIndex = 8;
			autoSizeHeightCheckBox.Text = "自動";
			autoSizeHeightCheckBox.UseVisualStyleBackColor = true;
			// 
			// nullOffsetCheckBox
			// 
			nullOffsetCheckBox.AutoSize = true;
			nullOffsetCheckBox.Location = new System.Drawing.Point(18, 157);
			nullOffsetCheckBox.Name = "nullOffsetCheckBox";
			nullOffsetCheckBox.Size = new System.Drawing.Size(198, 16);
			nullOffsetCheckBox.TabIndex = 13;
			nullOffsetCheckBox.Text = "未入力時は相対位置をリセットする。";
			nullOffsetCheckBox.UseVisualStyleBackColor = true;
			// 
			// autoSizeWidthCheckBox
			// 
			autoSizeWidthCheckBox.AutoSize = true;
			autoSizeWidthCheckBox.Location = new System.Drawing.Point(179, 132);
			autoSizeWidthCheckBox.Name = "autoSizeWidthCheckBox";
			autoSizeWidthCheckBox.Size = new System.Drawing.Size(48, 16);
			autoSizeWidthCheckBox.TabIndex = 6;
			autoSizeWidthCheckBox.Text = "自動";
			autoSizeWidthCheckBox.UseVisualStyleBackColor = true;
			// 
			// heightTextBox
			// 
			heightTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			heightTextBox.Location = new System.Drawing.Point(238, 130);
			heightTextBox.MaxLength = 7;
			heightTextBox.Name = "heightTextBox";
			heightTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			heightTextBox.Size = new System.Drawing.Size(57, 19);
			heightTextBox.TabIndex = 7;
			heightTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// topTextBox
			// 
			topTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			topTextBox.Location = new System.Drawing.Point(238, 108);
			topTextBox.MaxLength = 7;
			topTextBox.Name = "topTextBox";
			topTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			topTextBox.Size = new System.Drawing.Size(57, 19);
			topTextBox.TabIndex = 4;
			topTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// widthTextBox
			// 
			widthTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			widthTextBox.Location = new System.Drawing.Point(115, 130);
			widthTextBox.MaxLength = 7;
			widthTextBox.Name = "widthTextBox";
			widthTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			widthTextBox.Size = new System.Drawing.Size(56, 19);
			widthTextBox.TabIndex = 5;
			widthTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// leftTextBox
			// 
			leftTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			leftTextBox.Location = new System.Drawing.Point(115, 108);
			leftTextBox.MaxLength = 7;
			leftTextBox.Name = "leftTextBox";
			leftTextBox.Size = new System.Drawing.Size(56, 19);
			leftTextBox.TabIndex = 3;
			leftTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// relativePartsVAlignComboBox
			// 
			relativePartsVAlignComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			relativePartsVAlignComboBox.FormattingEnabled = true;
			relativePartsVAlignComboBox.Location = new System.Drawing.Point(238, 37);
			relativePartsVAlignComboBox.Name = "relativePartsVAlignComboBox";
			relativePartsVAlignComboBox.Size = new System.Drawing.Size(111, 20);
			relativePartsVAlignComboBox.TabIndex = 10;
			relativePartsVAlignComboBox.SelectedIndexChanged += new System.EventHandler(relativePartsVAlignComboBox_SelectedIndexChanged);
			// 
			// referencePointVAlignComboBox
			// 
			referencePointVAlignComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			referencePointVAlignComboBox.FormattingEnabled = true;
			referencePointVAlignComboBox.Location = new System.Drawing.Point(238, 82);
			referencePointVAlignComboBox.Name = "referencePointVAlignComboBox";
			referencePointVAlignComboBox.Size = new System.Drawing.Size(93, 20);
			referencePointVAlignComboBox.TabIndex = 2;
			referencePointVAlignComboBox.SelectedIndexChanged += new System.EventHandler(referencePointVAlignComboBox_SelectedIndexChanged);
			// 
			// referencePointAlignComboBox
			// 
			referencePointAlignComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			referencePointAlignComboBox.FormattingEnabled = true;
			referencePointAlignComboBox.Location = new System.Drawing.Point(115, 82);
			referencePointAlignComboBox.Name = "referencePointAlignComboBox";
			referencePointAlignComboBox.Size = new System.Drawing.Size(93, 20);
			referencePointAlignComboBox.TabIndex = 1;
			referencePointAlignComboBox.SelectedIndexChanged += new System.EventHandler(referencePointAlignComboBox_SelectedIndexChanged);
			// 
			// relativePartsReferencePointAlignComboBox
			// 
			relativePartsReferencePointAlignComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			relativePartsReferencePointAlignComboBox.FormattingEnabled = true;
			relativePartsReferencePointAlignComboBox.Location = new System.Drawing.Point(115, 59);
			relativePartsReferencePointAlignComboBox.Name = "relativePartsReferencePointAlignComboBox";
			relativePartsReferencePointAlignComboBox.Size = new System.Drawing.Size(93, 20);
			relativePartsReferencePointAlignComboBox.TabIndex = 11;
			relativePartsReferencePointAlignComboBox.SelectedIndexChanged += new System.EventHandler(relativePartsReferencePointComboBox_SelectedIndexChanged);
			// 
			// relativePartsReferencePointVAlignComboBox
			// 
			relativePartsReferencePointVAlignComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			relativePartsReferencePointVAlignComboBox.FormattingEnabled = true;
			relativePartsReferencePointVAlignComboBox.Location = new System.Drawing.Point(238, 60);
			relativePartsReferencePointVAlignComboBox.Name = "relativePartsReferencePointVAlignComboBox";
			relativePartsReferencePointVAlignComboBox.Size = new System.Drawing.Size(93, 20);
			relativePartsReferencePointVAlignComboBox.TabIndex = 12;
			relativePartsReferencePointVAlignComboBox.SelectedIndexChanged += new System.EventHandler(relativePartsReferencePointVAlignComboBox_SelectedIndexChanged);
			// 
			// relativePartsAlignComboBox
			// 
			relativePartsAlignComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			relativePartsAlignComboBox.FormattingEnabled = true;
			relativePartsAlignComboBox.Location = new System.Drawing.Point(115, 37);
			relativePartsAlignComboBox.Name = "relativePartsAlignComboBox";
			relativePartsAlignComboBox.Size = new System.Drawing.Size(112, 20);
			relativePartsAlignComboBox.TabIndex = 9;
			relativePartsAlignComboBox.SelectedIndexChanged += new System.EventHandler(relativePartsWidthComboBox_SelectedIndexChanged);
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(236, 18);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(49, 12);
			label8.TabIndex = 0;
			label8.Text = "縦（高さ）";
			// 
			// label12
			// 
			label12.AutoSize = true;
			label12.Location = new System.Drawing.Point(16, 133);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(34, 12);
			label12.TabIndex = 0;
			label12.Text = "サイズ";
			// 
			// label13
			// 
			label13.AutoSize = true;
			label13.Location = new System.Drawing.Point(16, 89);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(41, 12);
			label13.TabIndex = 0;
			label13.Text = "基準点";
			// 
			// label15
			// 
			label15.AutoSize = true;
			label15.Location = new System.Drawing.Point(299, 111);
			label15.Name = "label15";
			label15.Size = new System.Drawing.Size(23, 12);
			label15.TabIndex = 0;
			label15.Text = "mm";
			// 
			// label14
			// 
			label14.AutoSize = true;
			label14.Location = new System.Drawing.Point(177, 111);
			label14.Name = "label14";
			label14.Size = new System.Drawing.Size(23, 12);
			label14.TabIndex = 0;
			label14.Text = "mm";
			// 
			// label11
			// 
			label11.AutoSize = true;
			label11.Location = new System.Drawing.Point(16, 111);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(29, 12);
			label11.TabIndex = 0;
			label11.Text = "位置";
			// 
			// label10
			// 
			label10.AutoSize = true;
			label10.Location = new System.Drawing.Point(16, 66);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(87, 12);
			label10.TabIndex = 0;
			label10.Text = "相対部品の基点";
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.Location = new System.Drawing.Point(16, 42);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(53, 12);
			label9.TabIndex = 0;
			label9.Text = "相対部品";
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(113, 18);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(41, 12);
			label7.TabIndex = 0;
			label7.Text = "横（幅）";
			// 
			// colorTabPage
			// 
			colorTabPage.BackColor = System.Drawing.SystemColors.Control;
			colorTabPage.Controls.Add(selectColorButton);
			colorTabPage.Controls.Add(label54);
			colorTabPage.Controls.Add(label53);
			colorTabPage.Controls.Add(label52);
			colorTabPage.Controls.Add(label19);
			colorTabPage.Controls.Add(label51);
			colorTabPage.Controls.Add(label18);
			colorTabPage.Controls.Add(label17);
			colorTabPage.Controls.Add(label16);
			colorTabPage.Controls.Add(keyPlateTextBox);
			colorTabPage.Controls.Add(yellowTextBox);
			colorTabPage.Controls.Add(magentaTextBox);
			colorTabPage.Controls.Add(blueTextBox);
			colorTabPage.Controls.Add(cyanTextBox);
			colorTabPage.Controls.Add(greenTextBox);
			colorTabPage.Controls.Add(redTextBox);
			colorTabPage.Location = new System.Drawing.Point(4, 22);
			colorTabPage.Name = "colorTabPage";
			colorTabPage.Padding = new System.Windows.Forms.Padding(3);
			colorTabPage.Size = new System.Drawing.Size(381, 271);
			colorTabPage.TabIndex = 2;
			colorTabPage.Text = "色";
			// 
			// selectColorButton
			// 
			selectColorButton.Location = new System.Drawing.Point(69, 113);
			selectColorButton.Name = "selectColorButton";
			selectColorButton.Size = new System.Drawing.Size(114, 24);
			selectColorButton.TabIndex = 4;
			selectColorButton.Text = "色の選択";
			selectColorButton.UseVisualStyleBackColor = true;
			selectColorButton.Click += new System.EventHandler(selectColorButton_Click);
			// 
			// label54
			// 
			label54.AutoSize = true;
			label54.Location = new System.Drawing.Point(200, 110);
			label54.Name = "label54";
			label54.Size = new System.Drawing.Size(12, 12);
			label54.TabIndex = 2;
			label54.Text = "K";
			// 
			// label53
			// 
			label53.AutoSize = true;
			label53.Location = new System.Drawing.Point(200, 85);
			label53.Name = "label53";
			label53.Size = new System.Drawing.Size(12, 12);
			label53.TabIndex = 2;
			label53.Text = "Y";
			// 
			// label52
			// 
			label52.AutoSize = true;
			label52.Location = new System.Drawing.Point(200, 60);
			label52.Name = "label52";
			label52.Size = new System.Drawing.Size(14, 12);
			label52.TabIndex = 2;
			label52.Text = "M";
			// 
			// label19
			// 
			label19.AutoSize = true;
			label19.Location = new System.Drawing.Point(69, 85);
			label19.Name = "label19";
			label19.Size = new System.Drawing.Size(13, 12);
			label19.TabIndex = 2;
			label19.Text = "B";
			// 
			// label51
			// 
			label51.AutoSize = true;
			label51.Location = new System.Drawing.Point(201, 35);
			label51.Name = "label51";
			label51.Size = new System.Drawing.Size(13, 12);
			label51.TabIndex = 2;
			label51.Text = "C";
			// 
			// label18
			// 
			label18.AutoSize = true;
			label18.Location = new System.Drawing.Point(69, 60);
			label18.Name = "label18";
			label18.Size = new System.Drawing.Size(13, 12);
			label18.TabIndex = 2;
			label18.Text = "G";
			// 
			// label17
			// 
			label17.AutoSize = true;
			label17.Location = new System.Drawing.Point(69, 35);
			label17.Name = "label17";
			label17.Size = new System.Drawing.Size(13, 12);
			label17.TabIndex = 2;
			label17.Text = "R";
			// 
			// label16
			// 
			label16.AutoSize = true;
			label16.Location = new System.Drawing.Point(9, 11);
			label16.Name = "label16";
			label16.Size = new System.Drawing.Size(51, 12);
			label16.TabIndex = 1;
			label16.Text = "色の設定";
			// 
			// keyPlateTextBox
			// 
			keyPlateTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			keyPlateTextBox.Location = new System.Drawing.Point(229, 107);
			keyPlateTextBox.MaxLength = 3;
			keyPlateTextBox.Name = "keyPlateTextBox";
			keyPlateTextBox.Size = new System.Drawing.Size(81, 19);
			keyPlateTextBox.TabIndex = 8;
			keyPlateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			keyPlateTextBox.Leave += new System.EventHandler(keyPlateTextBox_Leave);
			// 
			// yellowTextBox
			// 
			yellowTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			yellowTextBox.Location = new System.Drawing.Point(229, 82);
			yellowTextBox.MaxLength = 3;
			yellowTextBox.Name = "yellowTextBox";
			yellowTextBox.Size = new System.Drawing.Size(81, 19);
			yellowTextBox.TabIndex = 7;
			yellowTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			yellowTextBox.Leave += new System.EventHandler(yellowTextBox_Leave);
			// 
			// magentaTextBox
			// 
			magentaTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			magentaTextBox.Location = new System.Drawing.Point(229, 57);
			magentaTextBox.MaxLength = 3;
			magentaTextBox.Name = "magentaTextBox";
			magentaTextBox.Size = new System.Drawing.Size(81, 19);
			magentaTextBox.TabIndex = 6;
			magentaTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			magentaTextBox.Leave += new System.EventHandler(magentaTextBox_Leave);
			// 
			// blueTextBox
			// 
			blueTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			blueTextBox.Location = new System.Drawing.Point(103, 82);
			blueTextBox.MaxLength = 3;
			blueTextBox.Name = "blueTextBox";
			blueTextBox.Size = new System.Drawing.Size(81, 19);
			blueTextBox.TabIndex = 3;
			blueTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			blueTextBox.Leave += new System.EventHandler(blueTextBox_Leave);
			// 
			// cyanTextBox
			// 
			cyanTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			cyanTextBox.Location = new System.Drawing.Point(229, 32);
			cyanTextBox.MaxLength = 3;
			cyanTextBox.Name = "cyanTextBox";
			cyanTextBox.Size = new System.Drawing.Size(81, 19);
			cyanTextBox.TabIndex = 5;
			cyanTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			cyanTextBox.Leave += new System.EventHandler(cyanTextBox_Leave);
			// 
			// greenTextBox
			// 
			greenTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			greenTextBox.Location = new System.Drawing.Point(103, 57);
			greenTextBox.MaxLength = 3;
			greenTextBox.Name = "greenTextBox";
			greenTextBox.Size = new System.Drawing.Size(81, 19);
			greenTextBox.TabIndex = 2;
			greenTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			greenTextBox.Leave += new System.EventHandler(greenTextBox_Leave);
			// 
			// redTextBox
			// 
			redTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			redTextBox.Location = new System.Drawing.Point(103, 32);
			redTextBox.MaxLength = 3;
			redTextBox.Name = "redTextBox";
			redTextBox.Size = new System.Drawing.Size(81, 19);
			redTextBox.TabIndex = 1;
			redTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			redTextBox.Enter += new System.EventHandler(redTextBox_Enter);
			redTextBox.Leave += new System.EventHandler(redTextBox_Leave);
			// 
			// mojiZokuseiTabPage
			// 
			mojiZokuseiTabPage.BackColor = System.Drawing.SystemColors.Control;
			mojiZokuseiTabPage.Controls.Add(henkeiNumericUpDown);
			mojiZokuseiTabPage.Controls.Add(copySizeButton);
			mojiZokuseiTabPage.Controls.Add(backTextBox);
			mojiZokuseiTabPage.Controls.Add(stringTextBox);
			mojiZokuseiTabPage.Controls.Add(frontTextBox);
			mojiZokuseiTabPage.Controls.Add(charSpacingTextBox);
			mojiZokuseiTabPage.Controls.Add(sujiFontSizeTextBox);
			mojiZokuseiTabPage.Controls.Add(oubunFontSizeTextBox);
			mojiZokuseiTabPage.Controls.Add(sujiBaseLineTextBox);
			mojiZokuseiTabPage.Controls.Add(oubunBaseLineTextBox);
			mojiZokuseiTabPage.Controls.Add(wabunBaseLineTextBox);
			mojiZokuseiTabPage.Controls.Add(wabunFontSizeTextBox);
			mojiZokuseiTabPage.Controls.Add(srcTextBox);
			mojiZokuseiTabPage.Controls.Add(label36);
			mojiZokuseiTabPage.Controls.Add(label39);
			mojiZokuseiTabPage.Controls.Add(label37);
			mojiZokuseiTabPage.Controls.Add(label35);
			mojiZokuseiTabPage.Controls.Add(label34);
			mojiZokuseiTabPage.Controls.Add(label33);
			mojiZokuseiTabPage.Controls.Add(label32);
			mojiZokuseiTabPage.Controls.Add(label31);
			mojiZokuseiTabPage.Controls.Add(label30);
			mojiZokuseiTabPage.Controls.Add(label22);
			mojiZokuseiTabPage.Controls.Add(label21);
			mojiZokuseiTabPage.Controls.Add(label48);
			mojiZokuseiTabPage.Controls.Add(label50);
			mojiZokuseiTabPage.Controls.Add(label49);
			mojiZokuseiTabPage.Controls.Add(label23);
			mojiZokuseiTabPage.Controls.Add(label38);
			mojiZokuseiTabPage.Controls.Add(label29);
			mojiZokuseiTabPage.Controls.Add(label26);
			mojiZokuseiTabPage.Controls.Add(label28);
			mojiZokuseiTabPage.Controls.Add(label25);
			mojiZokuseiTabPage.Controls.Add(label27);
			mojiZokuseiTabPage.Controls.Add(label24);
			mojiZokuseiTabPage.Controls.Add(label20);
			mojiZokuseiTabPage.Controls.Add(henkeiComboBox);
			mojiZokuseiTabPage.Controls.Add(charPacementComboBox);
			mojiZokuseiTabPage.Controls.Add(textDirectionComboBox);
			mojiZokuseiTabPage.Controls.Add(stringPositionComboBox);
			mojiZokuseiTabPage.Controls.Add(sujiFontComboBox);
			mojiZokuseiTabPage.Controls.Add(oubunFontComboBox);
			mojiZokuseiTabPage.Controls.Add(srcFontComboBox);
			mojiZokuseiTabPage.Controls.Add(wabunFontComboBox);
			mojiZokuseiTabPage.Location = new System.Drawing.Point(4, 22);
			mojiZokuseiTabPage.Name = "mojiZokuseiTabPage";
			mojiZokuseiTabPage.Padding = new System.Windows.Forms.Padding(3);
			mojiZokuseiTabPage.Size = new System.Drawing.Size(381, 271);
			mojiZokuseiTabPage.TabIndex = 3;
			mojiZokuseiTabPage.Text = "文字属性";
			// 
			// henkeiNumericUpDown
			// 
			henkeiNumericUpDown.Location = new System.Drawing.Point(229, 243);
			henkeiNumericUpDown.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
			henkeiNumericUpDown.Name = "henkeiNumericUpDown";
			henkeiNumericUpDown.Size = new System.Drawing.Size(44, 19);
			henkeiNumericUpDown.TabIndex = 20;
			henkeiNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// copySizeButton
			// 
			copySizeButton.Location = new System.Drawing.Point(267, 18);
			copySizeButton.Name = "copySizeButton";
			copySizeButton.Size = new System.Drawing.Size(21, 20);
			copySizeButton.TabIndex = 4;
			copySizeButton.Text = "↓";
			copySizeButton.UseVisualStyleBackColor = true;
			copySizeButton.Click += new System.EventHandler(copySizeButton_Click);
			// 
			// backTextBox
			// 
			backTextBox.Location = new System.Drawing.Point(100, 197);
			backTextBox.Name = "backTextBox";
			backTextBox.Size = new System.Drawing.Size(200, 19);
			backTextBox.TabIndex = 16;
			// 
			// stringTextBox
			// 
			stringTextBox.Location = new System.Drawing.Point(100, 176);
			stringTextBox.Name = "stringTextBox";
			stringTextBox.Size = new System.Drawing.Size(256, 19);
			stringTextBox.TabIndex = 15;
			// 
			// frontTextBox
			// 
			frontTextBox.Location = new System.Drawing.Point(100, 155);
			frontTextBox.Name = "frontTextBox";
			frontTextBox.Size = new System.Drawing.Size(200, 19);
			frontTextBox.TabIndex = 14;
			// 
			// charSpacingTextBox
			// 
			charSpacingTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			charSpacingTextBox.Location = new System.Drawing.Point(286, 220);
			charSpacingTextBox.Name = "charSpacingTextBox";
			charSpacingTextBox.Size = new System.Drawing.Size(44, 19);
			charSpacingTextBox.TabIndex = 18;
			charSpacingTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// sujiFontSizeTextBox
			// 
			sujiFontSizeTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			sujiFontSizeTextBox.Location = new System.Drawing.Point(229, 85);
			sujiFontSizeTextBox.Name = "sujiFontSizeTextBox";
			sujiFontSizeTextBox.Size = new System.Drawing.Size(36, 19);
			sujiFontSizeTextBox.TabIndex = 7;
			sujiFontSizeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// oubunFontSizeTextBox
			// 
			oubunFontSizeTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			oubunFontSizeTextBox.Location = new System.Drawing.Point(229, 63);
			oubunFontSizeTextBox.Name = "oubunFontSizeTextBox";
			oubunFontSizeTextBox.Size = new System.Drawing.Size(36, 19);
			oubunFontSizeTextBox.TabIndex = 6;
			oubunFontSizeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// sujiBaseLineTextBox
			// 
			sujiBaseLineTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			sujiBaseLineTextBox.Location = new System.Drawing.Point(301, 84);
			sujiBaseLineTextBox.Name = "sujiBaseLineTextBox";
			sujiBaseLineTextBox.Size = new System.Drawing.Size(39, 19);
			sujiBaseLineTextBox.TabIndex = 10;
			sujiBaseLineTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// oubunBaseLineTextBox
			// 
			oubunBaseLineTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			oubunBaseLineTextBox.Location = new System.Drawing.Point(301, 63);
			oubunBaseLineTextBox.Name = "oubunBaseLineTextBox";
			oubunBaseLineTextBox.Size = new System.Drawing.Size(39, 19);
			oubunBaseLineTextBox.TabIndex = 9;
			oubunBaseLineTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// wabunBaseLineTextBox
			// 
			wabunBaseLineTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			wabunBaseLineTextBox.Location = new System.Drawing.Point(301, 42);
			wabunBaseLineTextBox.Name = "wabunBaseLineTextBox";
			wabunBaseLineTextBox.Size = new System.Drawing.Size(39, 19);
			wabunBaseLineTextBox.TabIndex = 8;
			wabunBaseLineTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// wabunFontSizeTextBox
			// 
			wabunFontSizeTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			wabunFontSizeTextBox.Location = new System.Drawing.Point(229, 42);
			wabunFontSizeTextBox.Name = "wabunFontSizeTextBox";
			wabunFontSizeTextBox.Size = new System.Drawing.Size(36, 19);
			wabunFontSizeTextBox.TabIndex = 5;
			wabunFontSizeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// srcTextBox
			// 
			srcTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			srcTextBox.Location = new System.Drawing.Point(229, 19);
			srcTextBox.Name = "srcTextBox";
			srcTextBox.Size = new System.Drawing.Size(36, 19);
			srcTextBox.TabIndex = 3;
			srcTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label36
			// 
			label36.AutoSize = true;
			label36.Location = new System.Drawing.Point(11, 245);
			label36.Name = "label36";
			label36.Size = new System.Drawing.Size(73, 12);
			label36.TabIndex = 1;
			label36.Text = "変形(長平体)";
			// 
			// label39
			// 
			label39.AutoSize = true;
			label39.Location = new System.Drawing.Point(277, 246);
			label39.Name = "label39";
			label39.Size = new System.Drawing.Size(11, 12);
			label39.TabIndex = 1;
			label39.Text = "%";
			// 
			// label37
			// 
			label37.AutoSize = true;
			label37.Location = new System.Drawing.Point(227, 223);
			label37.Name = "label37";
			label37.Size = new System.Drawing.Size(53, 12);
			label37.TabIndex = 1;
			label37.Text = "文字間隔";
			// 
			// label35
			// 
			label35.AutoSize = true;
			label35.Location = new System.Drawing.Point(11, 222);
			label35.Name = "label35";
			label35.Size = new System.Drawing.Size(63, 12);
			label35.TabIndex = 1;
			label35.Text = "文字の配列";
			// 
			// label34
			// 
			label34.AutoSize = true;
			label34.Location = new System.Drawing.Point(11, 200);
			label34.Name = "label34";
			label34.Size = new System.Drawing.Size(65, 12);
			label34.TabIndex = 1;
			label34.Text = "接尾文字列";
			// 
			// label33
			// 
			label33.AutoSize = true;
			label33.Location = new System.Drawing.Point(11, 179);
			label33.Name = "label33";
			label33.Size = new System.Drawing.Size(41, 12);
			label33.TabIndex = 1;
			label33.Text = "文字列";
			// 
			// label32
			// 
			label32.AutoSize = true;
			label32.Location = new System.Drawing.Point(11, 158);
			label32.Name = "label32";
			label32.Size = new System.Drawing.Size(65, 12);
			label32.TabIndex = 1;
			label32.Text = "接頭文字列";
			// 
			// label31
			// 
			label31.AutoSize = true;
			label31.Location = new System.Drawing.Point(11, 135);
			label31.Name = "label31";
			label31.Size = new System.Drawing.Size(53, 12);
			label31.TabIndex = 1;
			label31.Text = "文字方向";
			// 
			// label30
			// 
			label30.AutoSize = true;
			label30.Location = new System.Drawing.Point(11, 113);
			label30.Name = "label30";
			label30.Size = new System.Drawing.Size(53, 12);
			label30.TabIndex = 1;
			label30.Text = "文字配置";
			// 
			// label22
			// 
			label22.AutoSize = true;
			label22.Location = new System.Drawing.Point(11, 87);
			label22.Name = "label22";
			label22.Size = new System.Drawing.Size(29, 12);
			label22.TabIndex = 1;
			label22.Text = "数字";
			// 
			// label21
			// 
			label21.AutoSize = true;
			label21.Location = new System.Drawing.Point(11, 65);
			label21.Name = "label21";
			label21.Size = new System.Drawing.Size(29, 12);
			label21.TabIndex = 1;
			label21.Text = "欧文";
			// 
			// label48
			// 
			label48.AutoSize = true;
			label48.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			label48.Location = new System.Drawing.Point(294, 23);
			label48.Name = "label48";
			label48.Size = new System.Drawing.Size(55, 11);
			label48.TabIndex = 1;
			label48.Text = "ベースライン";
			// 
			// label50
			// 
			label50.AutoSize = true;
			label50.Location = new System.Drawing.Point(230, 4);
			label50.Name = "label50";
			label50.Size = new System.Drawing.Size(34, 12);
			label50.TabIndex = 1;
			label50.Text = "サイズ";
			// 
			// label49
			// 
			label49.AutoSize = true;
			label49.Location = new System.Drawing.Point(112, 3);
			label49.Name = "label49";
			label49.Size = new System.Drawing.Size(72, 12);
			label49.TabIndex = 1;
			label49.Text = "フォントの種類";
			// 
			// label23
			// 
			label23.AutoSize = true;
			label23.Location = new System.Drawing.Point(11, 21);
			label23.Name = "label23";
			label23.Size = new System.Drawing.Size(60, 12);
			label23.TabIndex = 1;
			label23.Text = "組み合わせ";
			// 
			// label38
			// 
			label38.AutoSize = true;
			label38.Location = new System.Drawing.Point(336, 222);
			label38.Name = "label38";
			label38.Size = new System.Drawing.Size(23, 12);
			label38.TabIndex = 1;
			label38.Text = "mm";
			// 
			// label29
			// 
			label29.AutoSize = true;
			label29.Location = new System.Drawing.Point(342, 87);
			label29.Name = "label29";
			label29.Size = new System.Drawing.Size(23, 12);
			label29.TabIndex = 1;
			label29.Text = "mm";
			// 
			// label26
			// 
			label26.AutoSize = true;
			label26.Location = new System.Drawing.Point(265, 88);
			label26.Name = "label26";
			label26.Size = new System.Drawing.Size(23, 12);
			label26.TabIndex = 1;
			label26.Text = "mm";
			// 
			// label28
			// 
			label28.AutoSize = true;
			label28.Location = new System.Drawing.Point(342, 66);
			label28.Name = "label28";
			label28.Size = new System.Drawing.Size(23, 12);
			label28.TabIndex = 1;
			label28.Text = "mm";
			// 
			// label25
			// 
			label25.AutoSize = true;
			label25.Location = new System.Drawing.Point(265, 66);
			label25.Name = "label25";
			label25.Size = new System.Drawing.Size(23, 12);
			label25.TabIndex = 1;
			label25.Text = "mm";
			// 
			// label27
			// 
			label27.AutoSize = true;
			label27.Location = new System.Drawing.Point(342, 45);
			label27.Name = "label27";
			label27.Size = new System.Drawing.Size(23, 12);
			label27.TabIndex = 1;
			label27.Text = "mm";
			// 
			// label24
			// 
			label24.AutoSize = true;
			label24.Location = new System.Drawing.Point(265, 45);
			label24.Name = "label24";
			label24.Size = new System.Drawing.Size(23, 12);
			label24.TabIndex = 1;
			label24.Text = "mm";
			// 
			// label20
			// 
			label20.AutoSize = true;
			label20.Location = new System.Drawing.Point(11, 45);
			label20.Name = "label20";
			label20.Size = new System.Drawing.Size(29, 12);
			label20.TabIndex = 1;
			label20.Text = "和文";
			// 
			// henkeiComboBox
			// 
			henkeiComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			henkeiComboBox.FormattingEnabled = true;
			henkeiComboBox.Location = new System.Drawing.Point(100, 242);
			henkeiComboBox.Name = "henkeiComboBox";
			henkeiComboBox.Size = new System.Drawing.Size(117, 20);
			henkeiComboBox.TabIndex = 19;
			// 
			// charPacementComboBox
			// 
			charPacementComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			charPacementComboBox.FormattingEnabled = true;
			charPacementComboBox.Location = new System.Drawing.Point(100, 219);
			charPacementComboBox.Name = "charPacementComboBox";
			charPacementComboBox.Size = new System.Drawing.Size(117, 20);
			charPacementComboBox.TabIndex = 17;
			// 
			// textDirectionComboBox
			// 
			textDirectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			textDirectionComboBox.FormattingEnabled = true;
			textDirectionComboBox.Location = new System.Drawing.Point(100, 132);
			textDirectionComboBox.Name = "textDirectionComboBox";
			textDirectionComboBox.Size = new System.Drawing.Size(117, 20);
			textDirectionComboBox.TabIndex = 13;
			// 
			// stringPositionComboBox
			// 
			stringPositionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			stringPositionComboBox.FormattingEnabled = true;
			stringPositionComboBox.Location = new System.Drawing.Point(100, 110);
			stringPositionComboBox.Name = "stringPositionComboBox";
			stringPositionComboBox.Size = new System.Drawing.Size(117, 20);
			stringPositionComboBox.TabIndex = 12;
			// 
			// sujiFontComboBox
			// 
			sujiFontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			sujiFontComboBox.FormattingEnabled = true;
			sujiFontComboBox.Location = new System.Drawing.Point(71, 84);
			sujiFontComboBox.Name = "sujiFontComboBox";
			sujiFontComboBox.Size = new System.Drawing.Size(152, 20);
			sujiFontComboBox.TabIndex = 2;
			// 
			// oubunFontComboBox
			// 
			oubunFontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			oubunFontComboBox.FormattingEnabled = true;
			oubunFontComboBox.Location = new System.Drawing.Point(71, 62);
			oubunFontComboBox.Name = "oubunFontComboBox";
			oubunFontComboBox.Size = new System.Drawing.Size(152, 20);
			oubunFontComboBox.TabIndex = 1;
			// 
			// srcFontComboBox
			// 
			srcFontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			srcFontComboBox.FormattingEnabled = true;
			srcFontComboBox.Location = new System.Drawing.Point(71, 18);
			srcFontComboBox.Name = "srcFontComboBox";
			srcFontComboBox.Size = new System.Drawing.Size(152, 20);
			srcFontComboBox.TabIndex = 21;
			srcFontComboBox.SelectedIndexChanged += new System.EventHandler(srcFontComboBox_SelectedIndexChanged);
			// 
			// wabunFontComboBox
			// 
			wabunFontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			wabunFontComboBox.FormattingEnabled = true;
			wabunFontComboBox.Location = new System.Drawing.Point(71, 40);
			wabunFontComboBox.Name = "wabunFontComboBox";
			wabunFontComboBox.Size = new System.Drawing.Size(152, 20);
			wabunFontComboBox.TabIndex = 0;
			// 
			// keisenTabPage
			// 
			keisenTabPage.BackColor = System.Drawing.SystemColors.Control;
			keisenTabPage.Controls.Add(label41);
			keisenTabPage.Controls.Add(lineSizeTextBox);
			keisenTabPage.Controls.Add(label40);
			keisenTabPage.Location = new System.Drawing.Point(4, 22);
			keisenTabPage.Name = "keisenTabPage";
			keisenTabPage.Padding = new System.Windows.Forms.Padding(3);
			keisenTabPage.Size = new System.Drawing.Size(381, 271);
			keisenTabPage.TabIndex = 4;
			keisenTabPage.Text = "罫線";
			// 
			// label41
			// 
			label41.AutoSize = true;
			label41.Location = new System.Drawing.Point(124, 55);
			label41.Name = "label41";
			label41.Size = new System.Drawing.Size(23, 12);
			label41.TabIndex = 2;
			label41.Text = "mm";
			// 
			// lineSizeTextBox
			// 
			lineSizeTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
			lineSizeTextBox.Location = new System.Drawing.Point(65, 52);
			lineSizeTextBox.Name = "lineSizeTextBox";
			lineSizeTextBox.Size = new System.Drawing.Size(53, 19);
			lineSizeTextBox.TabIndex = 1;
			lineSizeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label40
			// 
			label40.AutoSize = true;
			label40.Location = new System.Drawing.Point(30, 55);
			label40.Name = "label40";
			label40.Size = new System.Drawing.Size(29, 12);
			label40.TabIndex = 0;
			label40.Text = "線幅";
			// 
			// pictureTab
			// 
			pictureTab.BackColor = System.Drawing.SystemColors.Control;
			pictureTab.Controls.Add(XYRaitoCheckBox);
			pictureTab.Controls.Add(motoGazoPixcelSizeLabel);
			pictureTab.Controls.Add(motoGazoSizeLabel);
			pictureTab.Controls.Add(label47);
			pictureTab.Controls.Add(sanshoButton);
			pictureTab.Controls.Add(filePathTextBox);
			pictureTab.Controls.Add(displayModeComboBox);
			pictureTab.Controls.Add(positionComboBox);
			pictureTab.Controls.Add(label43);
			pictureTab.Controls.Add(label45);
			pictureTab.Controls.Add(label44);
			pictureTab.Controls.Add(label42);
			pictureTab.Location = new System.Drawing.Point(4, 22);
			pictureTab.Name = "pictureTab";
			pictureTab.Padding = new System.Windows.Forms.Padding(3);
			pictureTab.Size = new System.Drawing.Size(381, 271);
			pictureTab.TabIndex = 5;
			pictureTab.Text = "ピクチャー";
			// 
			// XYRaitoCheckBox
			// 
			XYRaitoCheckBox.AutoSize = true;
			XYRaitoCheckBox.Location = new System.Drawing.Point(23, 211);
			XYRaitoCheckBox.Name = "XYRaitoCheckBox";
			XYRaitoCheckBox.Size = new System.Drawing.Size(151, 16);
			XYRaitoCheckBox.TabIndex = 6;
			XYRaitoCheckBox.Text = "元画像の縦横比率を維持";
			XYRaitoCheckBox.UseVisualStyleBackColor = true;
			// 
			// motoGazoPixcelSizeLabel
			// 
			motoGazoPixcelSizeLabel.AutoSize = true;
			motoGazoPixcelSizeLabel.Location = new System.Drawing.Point(107, 182);
			motoGazoPixcelSizeLabel.Name = "motoGazoPixcelSizeLabel";
			motoGazoPixcelSizeLabel.Size = new System.Drawing.Size(93, 12);
			motoGazoPixcelSizeLabel.TabIndex = 5;
			motoGazoPixcelSizeLabel.Text = "幅=0.00 高さ=0.00";
			// 
			// motoGazoSizeLabel
			// 
			motoGazoSizeLabel.AutoSize = true;
			motoGazoSizeLabel.Location = new System.Drawing.Point(107, 164);
			motoGazoSizeLabel.Name = "motoGazoSizeLabel";
			motoGazoSizeLabel.Size = new System.Drawing.Size(93, 12);
			motoGazoSizeLabel.TabIndex = 5;
			motoGazoSizeLabel.Text = "幅=0.00 高さ=0.00";
			// 
			// label47
			// 
			label47.AutoSize = true;
			label47.Location = new System.Drawing.Point(21, 164);
			label47.Name = "label47";
			label47.Size = new System.Drawing.Size(80, 12);
			label47.TabIndex = 5;
			label47.Text = "元画像のサイズ";
			// 
			// sanshoButton
			// 
			sanshoButton.Location = new System.Drawing.Point(314, 72);
			sanshoButton.Name = "sanshoButton";
			sanshoButton.Size = new System.Drawing.Size(42, 23);
			sanshoButton.TabIndex = 3;
			sanshoButton.Text = "参照";
			sanshoButton.UseVisualStyleBackColor = true;
			sanshoButton.Click += new System.EventHandler(sanshoButton_Click);
			// 
			// filePathTextBox
			// 
			filePathTextBox.Location = new System.Drawing.Point(23, 74);
			filePathTextBox.Name = "filePathTextBox";
			filePathTextBox.Size = new System.Drawing.Size(285, 19);
			filePathTextBox.TabIndex = 2;
			// 
			// displayModeComboBox
			// 
			displayModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			displayModeComboBox.FormattingEnabled = true;
			displayModeComboBox.Location = new System.Drawing.Point(146, 124);
			displayModeComboBox.Name = "displayModeComboBox";
			displayModeComboBox.Size = new System.Drawing.Size(182, 20);
			displayModeComboBox.TabIndex = 4;
			// 
			// positionComboBox
			// 
			positionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			positionComboBox.FormattingEnabled = true;
			positionComboBox.Location = new System.Drawing.Point(146, 24);
			positionComboBox.Name = "positionComboBox";
			positionComboBox.Size = new System.Drawing.Size(93, 20);
			positionComboBox.TabIndex = 1;
			// 
			// label43
			// 
			label43.AutoSize = true;
			label43.Location = new System.Drawing.Point(21, 59);
			label43.Name = "label43";
			label43.Size = new System.Drawing.Size(101, 12);
			label43.TabIndex = 0;
			label43.Text = "図形(ロゴ)ファイル名";
			// 
			// label45
			// 
			label45.AutoSize = true;
			label45.Location = new System.Drawing.Point(21, 138);
			label45.Name = "label45";
			label45.Size = new System.Drawing.Size(116, 12);
			label45.TabIndex = 0;
			label45.Text = "(DTF編集時のみ有効)";
			// 
			// label44
			// 
			label44.AutoSize = true;
			label44.Location = new System.Drawing.Point(21, 117);
			label44.Name = "label44";
			label44.Size = new System.Drawing.Size(113, 12);
			label44.TabIndex = 0;
			label44.Text = "図形(ロゴ)の表示方式";
			// 
			// label42
			// 
			label42.AutoSize = true;
			label42.Location = new System.Drawing.Point(21, 27);
			label42.Name = "label42";
			label42.Size = new System.Drawing.Size(89, 12);
			label42.TabIndex = 0;
			label42.Text = "図形(ロゴ)の配置";
			// 
			// dbPage
			// 
			dbPage.BackColor = System.Drawing.SystemColors.Control;
			dbPage.Controls.Add(dbComboBox);
			dbPage.Controls.Add(label46);
			dbPage.Location = new System.Drawing.Point(4, 22);
			dbPage.Name = "dbPage";
			dbPage.Padding = new System.Windows.Forms.Padding(3);
			dbPage.Size = new System.Drawing.Size(381, 271);
			dbPage.TabIndex = 6;
			dbPage.Text = "DB項目";
			// 
			// dbComboBox
			// 
			dbComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			dbComboBox.FormattingEnabled = true;
			dbComboBox.Location = new System.Drawing.Point(105, 20);
			dbComboBox.Name = "dbComboBox";
			dbComboBox.Size = new System.Drawing.Size(236, 20);
			dbComboBox.TabIndex = 2;
			// 
			// label46
			// 
			label46.AutoSize = true;
			label46.Location = new System.Drawing.Point(16, 23);
			label46.Name = "label46";
			label46.Size = new System.Drawing.Size(69, 12);
			label46.TabIndex = 0;
			label46.Text = "対応DB項目";
			// 
			// PropPartsForm
			// 
			AcceptButton = okButton;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(417, 354);
			Controls.Add(propTabControl);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			KeyPreview = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "PropPartsForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "属性の編集";
			FormClosing += new System.Windows.Forms.FormClosingEventHandler(PropPartsForm_FormClosing);
			Load += new System.EventHandler(PropPartsForm_Load);
			Shown += new System.EventHandler(PropPartsForm_Shown);
			KeyPress += new System.Windows.Forms.KeyPressEventHandler(PropPartsForm_KeyPress);
			propTabControl.ResumeLayout(false);
			partsPanel.ResumeLayout(false);
			partsPanel.PerformLayout();
			postionTabPage.ResumeLayout(false);
			postionTabPage.PerformLayout();
			colorTabPage.ResumeLayout(false);
			colorTabPage.PerformLayout();
			mojiZokuseiTabPage.ResumeLayout(false);
			mojiZokuseiTabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)henkeiNumericUpDown).EndInit();
			keisenTabPage.ResumeLayout(false);
			keisenTabPage.PerformLayout();
			pictureTab.ResumeLayout(false);
			pictureTab.PerformLayout();
			dbPage.ResumeLayout(false);
			dbPage.PerformLayout();
			ResumeLayout(false);
		}
	}
}
