using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace JALVORIO.NVC_3000.MONITOR
{
    public partial class UIGraph : Form
    {
		#region メソッド
		/// <summary> 圧力上限変更時 (通常) の目盛幅再計算   < summary>
		private void PHTextboxAtNormal()
		{
			YPSpanNow = (EndYPAx - StartYPAx) / DIV_NUM_Y;
			if (StartYPAx < 0f)
			{
				// A negative lower bound is replaced by a span measured from 0 over 5 steps.
				YPSpanNow = (EndYPAx - 0f) / 5f;
			}
			// The lower bound is rebuilt from the upper bound so the range is exactly span *
			// DIV_NUM_Y.
			StartYPAx = EndYPAx - YPSpanNow * DIV_NUM_Y;
		}

		/// <summary> 圧力上限変更時 (下限を動かす) の目盛幅再計算   < summary>
		private void PHTextboxAtMoveStart()
		{
			YPSpanNow = (EndYPAx - StartYPAx) / DIV_NUM_Y;
			// The span never drops below 1. A larger span pushes the lower bound down, then it is
			// clamped at 0.
			if (YPSpanNow < 1f) YPSpanNow = 1f;
			StartYPAx = EndYPAx - YPSpanNow * DIV_NUM_Y;
			if (StartYPAx < 0f)
			{
				StartYPAx = 0f;
				YPSpanNow = (EndYPAx - StartYPAx) / DIV_NUM_Y;
				StartYPAx = EndYPAx - YPSpanNow * DIV_NUM_Y;
			}
		}

		/// <summary> 圧力上限が下限以下になった時の目盛再計算   < summary>
		private void PHTextboxAtUnderStart()
		{
			// The current span is kept and the lower bound is placed below the new upper bound,
			// clamped at 0.
			StartYPAx = EndYPAx - YPSpanNow * DIV_NUM_Y;
			if (StartYPAx < 0f)
			{
				StartYPAx = 0f;
				YPSpanNow = (EndYPAx - StartYPAx) / DIV_NUM_Y;
				StartYPAx = EndYPAx - YPSpanNow * DIV_NUM_Y;
			}
		}

		/// <summary> 圧力下限の文字箱の入力を反映する   < summary>
		/// <returns >  入力した値で良かったらtrue、駄目ならfalse   < /returns>
		private bool textBox21PLTextChanged()
		{
			bool ret = true;
			float value = 0f;
			if (float.TryParse(textBox21PL.Text, out value))
			{
				float min = 0f;
				float max;
				if (comboBoxPEntity1.SelectedIndex != 1)
				{
					// Units other than index 1 cap the lower bound at an integer 5 below the
					// scaled maximum, index 1 at 0.5 below. Example: scaled max 101.3 gives 96, or
					// 100.8 for index 1.
					max = (int)(PressureMax * PressCofficient - 5f);
				}
				else
				{
					max = PressureMax * PressCofficient - 0.5f;
				}
				ret = InputYAxisCheck(min, max, value);
				if (ret)
				{
					StartYPAx = value;
					// A gap of at least 5 keeps the upper bound. A smaller gap pushes the upper
					// bound up. A value at or above it moves the whole range up keeping the span.
					if (StartYPAx <= EndYPAx - 5f)
					{
						PLTextboxAtNormal();
					}
					else if (StartYPAx > EndYPAx - 5f && EndYPAx > StartYPAx)
					{
						PLTextboxAtMoveEnd();
					}
					else if (EndYPAx <= StartYPAx)
					{
						PHTextboxAtOverEnd();
					}
					textBox13YScale.Text = PressChangeInToOut((float)Math.Round(YPSpanNow, 1, MidpointRounding.AwayFromZero));
					ChangePressLabelStartToEnd();
				}
				else
				{
					// Rejected or unparsable input puts the current lower bound back in the box.
					textBox21PL.Text = StartYPAx.ToString();
				}
			}
			else
			{
				textBox21PL.Text = StartYPAx.ToString();
			}
			// Label positions are redone on every path, since label text widths may have changed.
			YAxLabelLocation();
			return ret;
		}

		/// <summary> 圧力下限変更時 (通常) の目盛幅再計算   < summary>
		private void PLTextboxAtNormal()
		{
			YPSpanNow = (EndYPAx - StartYPAx) / DIV_NUM_Y;
			EndYPAx = StartYPAx + YPSpanNow * DIV_NUM_Y;
			// The cap is the scaled maximum truncated to an integer, e.g. 101.3 becomes 101.
			if (EndYPAx > (int)(PressureMax * PressCofficient))
			{
				// The span is cut down to one decimal so the range fits. Example: scaled max 100.9
				// and start 33 give (int)(67.9/5*10)/10 = 13.5.
				YPSpanNow = (int)((PressureMax * PressCofficient - StartYPAx) / 5f * 10f) / 10f;
			}
			EndYPAx = StartYPAx + YPSpanNow * DIV_NUM_Y;
		}

		/// <summary> 圧力下限変更時 (上限を動かす) の目盛幅再計算   < summary>
		private void PLTextboxAtMoveEnd()
		{
			YPSpanNow = (float)Math.Round((EndYPAx - StartYPAx) / DIV_NUM_Y, 1, MidpointRounding.AwayFromZero);
			// The span never drops below 1, so a very narrow range is widened upward.
			if (YPSpanNow < 1f) YPSpanNow = 1f;
			EndYPAx = StartYPAx + YPSpanNow * DIV_NUM_Y;
			if (EndYPAx > (int)(PressureMax * PressCofficient))
			{
				// Past the cap the upper bound is pinned to it and the span is recomputed from the
				// new range.
				EndYPAx = (int)(PressureMax * PressCofficient);
				YPSpanNow = (float)Math.Round((EndYPAx - StartYPAx) / DIV_NUM_Y, 1, MidpointRounding.AwayFromZero);
				EndYPAx = StartYPAx + YPSpanNow * DIV_NUM_Y;
			}
		}

		/// <summary> 圧力下限が上限以上になった時の目盛再計算   < summary>
		private void PHTextboxAtOverEnd()
		{
			// The current span is kept and the upper bound is placed above the new lower bound.
			EndYPAx = StartYPAx + YPSpanNow * DIV_NUM_Y;
			if (EndYPAx > (int)(PressureMax * PressCofficient))
			{
				EndYPAx = (int)(PressureMax * PressCofficient);
				YPSpanNow = (float)Math.Round((EndYPAx - StartYPAx) / DIV_NUM_Y, 1, MidpointRounding.AwayFromZero);
				EndYPAx = StartYPAx + YPSpanNow * DIV_NUM_Y;
			}
		}

		/// <summary> 温度上限の文字箱の入力を反映する   < summary>
		/// <returns >  入力した値で良かったらtrue、駄目ならfalse   < /returns>
		private bool textBox22THTextChanged()
		{
			bool ret = true;
			float value = 0f;
			if (float.TryParse(textBox22TH.Text, out value))
			{
				// The range check uses the displayed unit, i.e. Celsius limits shifted by
				// TCorrectionValueFromCelsius, before the value is converted back.
				ret = InputYAxisCheck(-25f + TCorrectionValueFromCelsius, TEMP_CELSIUS_MAX + TCorrectionValueFromCelsius, value);
				value -= TCorrectionValueFromCelsius;
				// Rounding to one decimal here keeps the comparisons below at the same precision
				// as the stored bounds.
				value = float.Parse(FloatToStringOneDecimalPlaces(value));
				if (ret)
				{
					// At least 0.5 above the lower bound keeps it. Closer pushes it down. At or
					// below it shifts the range keeping the span.
					if (value >= StartYTAx + 0.5f)
					{
						THTextboxAtNormal(value);
					}
					else if (value < StartYTAx + 0.5f && value > StartYTAx)
					{
						THTextboxAtMoveStart(value);
					}
					else if (value <= StartYTAx)
					{
						THTextboxAtUnderStart(value);
					}
					textBox13YScale.Text = FloatToStringOneDecimalPlaces(YTSpanNow);
					ChangeTempLabelEndToStart();
				}
				else
				{
					// Rejected or unparsable input restores the current upper bound, shown in the
					// displayed unit.
					textBox22TH.Text = FloatToStringOneDecimalPlaces(EndYTAx + TCorrectionValueFromCelsius);
				}
			}
			else
			{
				textBox22TH.Text = FloatToStringOneDecimalPlaces(EndYTAx + TCorrectionValueFromCelsius);
			}
			YAxLabelLocation();
			return ret;
		}

		/// <summary> 温度上限変更時 (通常) の目盛幅再計算   < summary>
		/// <param name="dbl" > 新しい上限値   < /param>
		private void THTextboxAtNormal(float dbl)
		{
			EndYTAx = dbl;
			YTSpanNow = (EndYTAx - StartYTAx) / DIV_NUM_Y;
			// The lower bound is not recomputed, so span * DIV_NUM_Y can differ from the range by
			// the rounding.
			YTSpanNow = float.Parse(FloatToStringOneDecimalPlaces(YTSpanNow));
		}

		/// <summary> 温度上限変更時 (下限を動かす) の目盛幅再計算   < summary>
		/// <param name="dbl" > 新しい上限値   < /param>
		private void THTextboxAtMoveStart(float dbl)
		{
			EndYTAx = dbl;
			YTSpanNow = (EndYTAx - StartYTAx) / DIV_NUM_Y;
			YTSpanNow = float.Parse(FloatToStringOneDecimalPlaces(YTSpanNow));
			// A span below 0.1 is raised to 0.1, which pushes the lower bound down.
			if (YTSpanNow < 0.1f) YTSpanNow = 0.1f;
			StartYTAx = EndYTAx - YTSpanNow * DIV_NUM_Y;
			// Below TEMP_CELSIUS_MIN the lower bound is pinned and the span recomputed, then the
			// lower bound is rebuilt from the rounded span.
			if (StartYTAx < TEMP_CELSIUS_MIN)
			{
				StartYTAx = TEMP_CELSIUS_MIN;
				YTSpanNow = (EndYTAx - StartYTAx) / DIV_NUM_Y;
				YTSpanNow = float.Parse(FloatToStringOneDecimalPlaces(YTSpanNow));
				StartYTAx = EndYTAx - YTSpanNow * DIV_NUM_Y;
			}
		}

		/// <summary> 温度上限が下限以下になった時の目盛再計算   < summary>
		/// <param name="dbl" > 新しい上限値   < /param>
		private void THTextboxAtUnderStart(float dbl)
		{
			EndYTAx = dbl;
			// The current span is kept and the lower bound is placed below the new upper bound.
			StartYTAx = EndYTAx - YTSpanNow * DIV_NUM_Y;
			if (StartYTAx < TEMP_CELSIUS_MIN)
			{
				StartYTAx = TEMP_CELSIUS_MIN;
				YTSpanNow = (EndYTAx - StartYTAx) / DIV_NUM_Y;
				YTSpanNow = float.Parse(FloatToStringOneDecimalPlaces(YTSpanNow));
				StartYTAx = EndYTAx - YTSpanNow * DIV_NUM_Y;
			}
		}

		/// <summary> 温度下限の文字箱の入力を反映する   < summary>
		/// <returns >  入力した値で良かったらtrue、駄目ならfalse   < /returns>
		private bool textBox23TLTextChanged()
		{
			bool ret = true;
			float value = 0f;
			if (float.TryParse(textBox23TL.Text, out value))
			{
				// The lower bound may go from TEMP_CELSIUS_MIN to 195 °C, in the displayed unit.
				ret = InputYAxisCheck(TEMP_CELSIUS_MIN + TCorrectionValueFromCelsius, 195f + TCorrectionValueFromCelsius, value);
				value -= TCorrectionValueFromCelsius;
				value = float.Parse(FloatToStringOneDecimalPlaces(value));
				if (ret)
				{
					// At least 0.5 below the upper bound keeps it. Closer pushes it up. At or
					// above it shifts the range keeping the span.
					if (value <= EndYTAx - 0.5f)
					{
						TLTextboxAtNormal(value);
					}
					else if (value > EndYTAx - 0.5f && value < EndYTAx)
					{
						TLTextboxAtMoveEnd(value);
					}
					else if (value >= EndYTAx)
					{
						TLTextboxAtOverEnd(value);
					}
					textBox13YScale.Text = YTSpanNow.ToString();
					ChangeTempLabelStartToEndAtChangeTBox();
				}
				else
				{
					textBox23TL.Text = (StartYTAx + TCorrectionValueFromCelsius).ToString();
				}
			}
			else
			{
				textBox23TL.Text = (StartYTAx + TCorrectionValueFromCelsius).ToString();
			}
			YAxLabelLocation();
			return ret;
		}

		/// <summary> 温度目盛ラベルを下限から順に書き換える   < summary>
		private void ChangeTempLabelStartToEndAtChangeTBox()
		{
			float value = StartYTAx + TCorrectionValueFromCelsius;
			foreach (Label label in YAxT)
			{
				// Rounding each label hides the error that builds up from repeated float addition.
				// Example: start 20, span 0.1 gives 20.0, 20.1, 20.2.
				label.Text = FloatToStringOneDecimalPlaces((float)Math.Round(value, 1, MidpointRounding.AwayFromZero));
				value += YTSpanNow;
			}
		}

		/// <summary> 温度下限変更時 (通常) の目盛幅再計算   < summary>
		/// <param name="dbl" > 新しい下限値   < /param>
		private void TLTextboxAtNormal(float dbl)
		{
			StartYTAx = dbl;
			YTSpanNow = (EndYTAx - StartYTAx) / DIV_NUM_Y;
			YTSpanNow = float.Parse(FloatToStringOneDecimalPlaces(YTSpanNow));
		}

		/// <summary> 温度下限変更時 (上限を動かす) の目盛幅再計算   < summary>
		/// <param name="dbl" > 新しい下限値   < /param>
		private void TLTextboxAtMoveEnd(float dbl)
		{
			StartYTAx = dbl;
			YTSpanNow = (EndYTAx - StartYTAx) / DIV_NUM_Y;
			YTSpanNow = float.Parse(FloatToStringOneDecimalPlaces(YTSpanNow));
			// A span below 0.1 is raised to 0.1, which pushes the upper bound up.
			if (YTSpanNow < 0.1f) YTSpanNow = 0.1f;
			EndYTAx = StartYTAx + YTSpanNow * DIV_NUM_Y;
			// Above TEMP_CELSIUS_MAX the upper bound is pinned, and the lower bound is rebuilt
			// from the rounded span.
			if (EndYTAx > TEMP_CELSIUS_MAX)
			{
				EndYTAx = TEMP_CELSIUS_MAX;
				YTSpanNow = (EndYTAx - StartYTAx) / DIV_NUM_Y;
				YTSpanNow = float.Parse(FloatToStringOneDecimalPlaces(YTSpanNow));
				StartYTAx = EndYTAx - YTSpanNow * DIV_NUM_Y;
			}
		}

		/// <summary> 温度下限が上限以上になった時の目盛再計算   < summary>
		/// <param name="dbl" > 新しい下限値   < /param>
		private void TLTextboxAtOverEnd(float dbl)
		{
			StartYTAx = dbl;
			// The current span is kept and the upper bound is placed above the new lower bound.
			EndYTAx = StartYTAx + YTSpanNow * DIV_NUM_Y;
			if (EndYTAx > TEMP_CELSIUS_MAX)
			{
				EndYTAx = TEMP_CELSIUS_MAX;
				YTSpanNow = (EndYTAx - StartYTAx) / DIV_NUM_Y;
				YTSpanNow = float.Parse(FloatToStringOneDecimalPlaces(YTSpanNow));
				StartYTAx = EndYTAx - YTSpanNow * DIV_NUM_Y;
			}
		}

		/// <summary> 縦軸目盛の文字箱のキー入力制限とEnterでの反映   < summary>
        /// <param name="sender" > イベントを引き起こしたコンポーネント   < /param>
        /// <param name="e" > イベントデータ   < /param>
		private void textBoxInt_KeyPress(object sender, KeyPressEventArgs e)
		{
			bool is_digit = '0' <= e.KeyChar && e.KeyChar <= '9';
			// '\r' is a control character, so Enter is not swallowed here and reaches the branch
			// below.
			bool is_control = e.KeyChar == '\b' || char.IsControl(e.KeyChar);
			// 温度は符号と小数点を許可
			bool temp_allowed = SelectedYAxis == 1 && (e.KeyChar == '-' || e.KeyChar == '.');
			// 圧力は単位によって小数点を許可
			bool press_allowed = comboBoxPEntity1.SelectedIndex == 1 && SelectedYAxis == 2 && e.KeyChar == '.';
			if (!is_digit && !is_control && !temp_allowed && !press_allowed)
			{
				e.Handled = true;
			}

			if (e.KeyChar == '\r')
			{
				switch (SelectedYAxis)
				{
					case 1:
						if (this.ActiveControl == textBox22TH)
						{
							textBox22THTextChanged();
							textBox13YScale.Text = YTSpanNow.ToString();
						}
						else if (this.ActiveControl == textBox23TL)
						{
							textBox23TLTextChanged();
							textBox13YScale.Text = YTSpanNow.ToString();
						}
						break;
					case 2:
						if (this.ActiveControl == textBox20PH)
						{
							textBox20PHTextChanged();
							textBox13YScale.Text = PressChangeInToOut(YPSpanNow);
						}
						else if (this.ActiveControl == textBox21PL)
						{
							textBox21PLTextChanged();
							textBox13YScale.Text = PressChangeInToOut(YPSpanNow);
						}
						break;
					case 3:
						if (this.ActiveControl == textBox18RH)
						{
							textBox18RHTextChanged();
							textBox13YScale.Text = YRSpanNow.ToString();
						}
						else
						{
							textBox19RLTextChanged();
							textBox13YScale.Text = YRSpanNow.ToString();
						}
						break;
				}
			}
		}

		/// <summary> 縦軸目盛用の入力判定   < summary>
        /// <param name="min" > 設定できる範囲の最小値   < /param>
        /// <param name="max" > 設定できる範囲の最大値   < /param>
        /// <param name="value" > 実際に取った値   < /param>
        /// <returns >  入力した値で良かったらtrue、駄目ならfalse   < /returns>
		private bool InputYAxisCheck(float min,float max,float value)//縦軸目盛用の入力判定
		{
			bool ret=true;
			string msg=string.Format("入力範囲は{0}～{1}",min.ToString(),max.ToString());
			// Both bounds are inclusive. A rejected value shows the range and leaves the axis
			// unchanged.
			if(value<min||value>max){
				MessageBox.Show(msg,
						"Information",
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk,
						MessageBoxDefaultButton.Button1);
				ret=false;
			}
			return ret;
		}

		/// <summary > System.Windows.Forms.Control.TextChangedを発生させた  < summary>
        /// <param name="sender" > イベントを引き起こしたコンポーネント   < /param>
        /// <param name="e" > イベントデータ   < /param>
		private void label41YR6_TextChanged(object sender, EventArgs e)
		{
			// The end label's text is mirrored into the editable box that sits in its place, and
			// the label is hidden.
			textBox18RH.Text = label41YR6.Text;
			label41YR6.Visible = false;
		}

		/// <summary > System.Windows.Forms.Control.TextChangedを発生させた  < summary>
        /// <param name="sender" > イベントを引き起こしたコンポーネント   < /param>
        /// <param name="e" > イベントデータ   < /param>
		private void label35YP6_TextChanged(object sender, EventArgs e)
		{
			textBox20PH.Text = label35YP6.Text;
			label35YP6.Visible = false;
		}

		/// <summary > System.Windows.Forms.Control.TextChangedを発生させた  < summary>
        /// <param name="sender" > イベントを引き起こしたコンポーネント   < /param>
        /// <param name="e" > イベントデータ   < /param>
		private void label29YT6_TextChanged(object sender, EventArgs e)
		{
			textBox22TH.Text = label29YT6.Text;
			label29YT6.Visible = false;
		}

		/// <summary > System.Windows.Forms.Control.TextChangedを発生させた  < summary>
        /// <param name="sender" > イベントを引き起こしたコンポーネント   < /param>
        /// <param name="e" > イベントデータ   < /param>
		private void label36YR1_TextChanged(object sender, EventArgs e)
		{
			textBox19RL.Text = label36YR1.Text;
			label36YR1.Visible = false;
		}

		/// <summary > System.Windows.Forms.Control.TextChangedを発生させた  < summary>
        /// <param name="sender" > イベントを引き起こしたコンポーネント   < /param>
        /// <param name="e" > イベントデータ   < /param>
		private void label30YP1_TextChanged(object sender, EventArgs e)
		{
			textBox21PL.Text = label30YP1.Text;
			label30YP1.Visible = false;
		}

		/// <summary > System.Windows.Forms.Control.TextChangedを発生させた  < summary>
        /// <param name="sender" > イベントを引き起こしたコンポーネント   < /param>
        /// <param name="e" > イベントデータ   < /param>
		private void label24YT1_TextChanged(object sender, EventArgs e)
		{
			textBox23TL.Text = label24YT1.Text;
			label24YT1.Visible = false;
		}


		/// <summary> 横軸目盛の文字箱のフォーカスが来たとき の全選択UI反映  < summary>
        /// <param name="sender" > イベントを引き起こしたコンポーネント   < /param>
        /// <param name="e" > イベントデータ   < /param>
		private void textBox_Enter(object sender, EventArgs e)
		{
			// 直前の値を保持
			TextBox box = sender as TextBox;
			// _old_lavel is shared by all boxes and holds the text of the box entered last, for
			// restoring it on Leave.
			_old_lavel = box.Text;

			// BeginInvoke defers select-all until the focus change and its click have been
			// processed.
			this.BeginInvoke(new EventHandler(this.TextBoxSelectAll), new object[] { sender, e });
		}

		/// <summary> 横軸目盛用の文字箱のフォーカスが来たとき の全選択UI反映  < summary>
        /// <param name="sender" > イベントを引き起こしたコンポーネント   < /param>
        /// <param name="e" > イベントデータ   < /param>
		private void textBox_X_Enter(object sender, EventArgs e)
		{
			// 現在のトレンド座標を消す
			ReleaseAxPictureBox();
			TextBox box = sender as TextBox;
			_old_lavel = box.Text;
			this.BeginInvoke(new EventHandler(this.TextBoxSelectAll), new object[] { sender, e });
		}

		/// <summary> 文字箱のフォーカスが来たときの全選択UI反映  < summary>
        /// <param name="sender" > イベントを引き起こしたコンポーネント   < /param>
        /// <param name="e" > イベントデータ   < /param>
		private void TextBoxSelectAll(object sender, EventArgs e)
		{
			TextBox tbox = sender as TextBox;
			if (tbox == null) return;
			// Messages are pumped until the left button is released. Otherwise the mouse-up of the
			// focusing click would move the caret and drop the selection. Other events, timers
			// included, can run during this wait.
			while((MouseButtons & MouseButtons.Left) != 0)
			{
				Application.DoEvents();
			}

			TextBox box = sender as TextBox;
			box.SelectAll();
		}


		/// <summary> 文字箱からフォーカスが外れたときの処理  < summary>
        /// <param name="sender" > イベントを引き起こしたコンポーネント   < /param>
        /// <param name="e" > イベントデータ   < /param>
		private void textBox_Leave(object sender, EventArgs e)
		{
			TextBox box = sender as TextBox;
			// An emptied box gets back the text it had on Enter.
			if (box.Text == "") box.Text = _old_lavel;
			if(box == this.textBox14XScaleD || box == this.textBox15XScaleH
						    || box == this.textBox16XScaleM || box == this.textBox17XScaleS){
				// The time-scale boxes are rewritten from XTimeSpan, so edits not applied with
				// Enter are dropped.
				WriteBackTBoxIfEnterLess();
			}
		}
		#endregion
		private void WriteBackTBoxIfEnterLess()
		{
			// Example: XTimeSpan 1.02:03:04 shows 1, 2, 3 and 4.
			textBox14XScaleD.Text = XTimeSpan.Days.ToString();
			textBox15XScaleH.Text = XTimeSpan.Hours.ToString();
			textBox16XScaleM.Text = XTimeSpan.Minutes.ToString();
			textBox17XScaleS.Text = XTimeSpan.Seconds.ToString();
		}

		/// <summary> ラベルのサイズが変わったら縦軸目盛ラベルの位置を調整するメソッド  < summary>
        /// <param name="sender" > イベントを引き起こしたコンポーネント   < /param>
        /// <param name="e" > イベントデータ   < /param>
		private void label_SizeChanged(object sender, EventArgs e)
		{
		    YAxLabelLocation();
		}
		#region メソッド

		/// <summary> (override) OnHandleDestroyedの状態を有効にする   < summary>
        /// <param name="e" > EventArgsを含むイベントデータ   < /param>
		protected override void OnHandleDestroyed(EventArgs e)//ハンドルが解放された時に呼ばれるメソッド
        {
            MyDisplay.Pop();
            base.OnHandleDestroyed(e);
		}
		#endregion
		#region タブ

		/// <summary> タブが切り替わったらcontrolの値を取って各タブの状態を反映する   < summary>
        /// <param name="sender" > イベントを引き起こしたコンポーネント   < /param>
        /// <param name="e" > イベントデータ   < /param>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// 最小化での処理禁止
			if (this.WindowState == FormWindowState.Minimized)	return;

			// 7.9前回Indexにて開いている可能性のある画面を強制終了
			if (SaveFreq.Instance != null && !SaveFreq.Instance.IsDisposed)    SaveFreq.Instance.Dispose();
			// 8.2タブ切り替え中フラグ
			_under_TabChange_f = true;
			// 8.2自動設定のイベントハンドラを一時的に無効化
			checkBox2Slave.CheckedChanged -= new EventHandler(checkBox2Slave_CheckedChanged);
			// 8.24スケール設定で使われている画面を解放
			DisposeLineSelector();
			// 8.7測定データ軸のエッジを解放
			pictureBox13Marker_MouseUp_substace();
			// Indexを切り替える
			ActiveTabIndex = tabControl1.SelectedIndex;
			// 4切り替え前のタブを記憶
			_old_page = _active_page;
			// 5各タブの状態を記憶
			_active_page = tabControl1.TabPages[ActiveTabIndex];
			// Controls are read back only when there are at least two tab sets and a previous page
			// exists.
			if(TabsetsCount() >= 2 && _old_page != null){
			    // 6 古いタブからデータ吸い取り
				SetNewPageControl();
			}
			// 1各タブの通信保存状態
			GetTabsetData();
			// 2 全データを変更
			ChangeWholeData();
			// 3UIを設定
			SetUI();
			// 8 エンティティを取得
			SetEntity();
			// 9横軸目盛の更新
			if (RenewDisplayF) RenewXAxisIfCommunication();
			//　10 画面再描写
			InitPictureBox();

			// 8.2自動設定のイベントハンドラを有効化
			this.checkBox2Slave.CheckedChanged += new EventHandler(checkBox2Slave_CheckedChanged);
 
			_under_TabChange_f = false;     // 8.2タブ切り替え中フラグをもとに戻す
		}
		// 8.24スケール設定で使われている画面を解放
		private void DisposeLineSelector()
		{
			// The field keeps the disposed form. A second Dispose on it has no further effect.
			if( _line_selecter != null ) _line_selecter.Dispose();
		}

		/// <summary> WholeDataデータを変更するメソッド   < summary>
		private void ChangeWholeData()			// WholeDataデータを変更するメソッド
		{
			List<AllData> csv_data;		    // ファイルから読み込んだデータ

			// ①履歴ファイルから目盛に出す履歴データを取得
			string filename = GetTabsetsHisFileFllPathL(ActiveTabIndex);      // 履歴ファイルを調べて
			// With no history file WholeData is left untouched.
			if (String.IsNullOrEmpty(filename) == false)                      // ファイル名があったら
			{
				csv_data = LineDivideData(GetLineListFromCsv(filename));

				int csv_count = csv_data.Count;                                // ファイルから持ってきた行数
				int plus = 0;                           // これから追加するデータのサイズ
				// The lock is held for the whole merge so the 60-second buffer cannot change while
				// it is enumerated.
				lock (LockClass._lock_TabSets)
				{
					// ③ 直近60秒分のデータのうち、csv_dataより新しいものを追加
					foreach (BigAllData bdata in TabSets[ActiveTabIndex].Last60SecBigAllData)
					{
						// With an empty file every row of the last-60-second buffer is taken as
						// is, and the loop stops.
						if (csv_count == 0)
						{
							foreach (BigAllData bigdata_ in TabSets[ActiveTabIndex].Last60SecBigAllData)
								csv_data.Add(bigdata_.AllDataInBig);
							break;
						}

						// Index csv_count - 1 + plus is the last row kept so far. A live row is
						// added only if it is more than 500 ms newer, so rows already in the file
						// are not doubled. Example: last kept 12:00:05.000, live 12:00:05.400
						// skipped, 12:00:05.600 added.
						if (csv_data[csv_count - 1 + plus].DateTimeMeasure + new TimeSpan(0, 0, 0, 0, 500) < bdata.AllDataInBig.DateTimeMeasure)
						{
							csv_data.Add(bdata.AllDataInBig);
							plus += 1;
						}
					}
				}
                        
                lock (LockClass._lock_WholeData)   // csv_dataの内容をWholeDataに入れる
                {
                        // WholeData is cleared and refilled under its own lock, so readers never
                        // see a half-filled list.
                        WholeData.Clear();
                        foreach (AllData data in csv_data)
                        {
                                WholeData.Add(data);
                        }
                        WholeDataCount();
                }

                // The axis is initialised only when there is at least one row.
                if(csv_data.Any())
			    {
				    // ④横軸目盛の初期化
				    GetNewDisplayData();
			    }
	        }
		}

		/// <summary> 全データから1000行ごとに保存するメソッド   < summary>
		private void SetFileContent()
		{
			// Every 1000th row is kept. Example: 2500 rows give rows 0, 1000 and 2000.
			for (int i = 0; i < _wholedata_count; i += 1000)
			{
				lock (LockClass._lock_WholeData)
				{
					_file_content.Add(WholeData[i]);
				}
			}
		}

		/// <summary> 現在のページの内容を記録する 6 古いタブからデータ吸い取り  < summary>
		private void SetNewPageControl()
		{
			lock (LockClass._lock_TabSets)
			{
				TabSets[tabControl1.TabPages.IndexOf(_active_page)].GetControlFromActivePage();
			}
		}

		/// <summary> 各Tabsetの、通信・保存状態を現在のページに反映させるメソッド 1 各タブの通信保存状態  < summary>
		private void GetTabsetData()
		{
			lock (LockClass._lock_TabSets)
			{
				TabSets[ActiveTabIndex].GetParameter();
			}
			GetCheckBoxChecked();
		}

		/// <summary> checkBoxのチェック状態を取得するメソッド   < summary>
		private void GetCheckBoxChecked()
		{
			// 自動表示オン / オフ
			checkBox1AutoSelect.CheckedChanged -= 
				new EventHandler(checkBox1AutoSelect_CheckedChanged);
			
			// i indexes SettingCheckBoxL by position, so it must have at least as many entries as
			// SettingCheckBox.
			int i = 0;
			//==============================a==============================
			//                      [0]:自動表示をオン/オフにするFlag
			//==============================a==============================

			// 設定用チェックボックスにタブの状態を反映
			foreach (CheckBox cbox in Instance.SettingCheckBox)
			{
				// 退避しているチェック状態と違っていればセット
				lock (LockClass._lock_TabSets)
				{
					if (cbox.Checked != TabSets[ActiveTabIndex].SettingCheckBoxL[i])      
						     cbox.Checked  = TabSets[ActiveTabIndex].SettingCheckBoxL[i];
                }
			    // timer1_Tick周りで値を使っている最中は値をいじらない
			    while(_under_change_f){}
			    i += 1;
			}

			// 自動表示AUTOON OFF
			lock (LockClass._lock_TabSets)
			{
				// Entry 0 is the auto-display flag. While it is on, the display boxes cannot be
				// toggled by hand.
				if (TabSets[ActiveTabIndex].SettingCheckBoxL[0])   
				{
					foreach (CheckBox cbox in DisplayCheckBox1)
					{
						cbox.Enabled = false;
					}
				}
				else
				{
					foreach (CheckBox cbox in DisplayCheckBox1)
					{
						cbox.Enabled = true;
					}
				}
			}

			// 自動表示オン/オフへのハンドラ再設定
			checkBox1AutoSelect.CheckedChanged += 
				new EventHandler(checkBox1AutoSelect_CheckedChanged);

			// checkBoxPress、checkBoxRev、checkBoxVaperT、checkBoxBathTに対するハンドラ一時無効化
			checkBoxPress1.CheckedChanged -=  
				new EventHandler(checkBox_CheckedChanged);
			checkBoxRev1.CheckedChanged -= 
				new EventHandler(checkBox_CheckedChanged);
			checkBoxVaperT1.CheckedChanged -=  
				new EventHandler(checkBox_CheckedChanged);
			checkBoxBathT1.CheckedChanged -=  
				new EventHandler(checkBox_CheckedChanged);
			checkBoxCoolerT1.CheckedChanged -=  
				new EventHandler(checkBox_CheckedChanged);
			checkBoxMpress1.CheckedChanged -=  
				new EventHandler(checkBox_CheckedChanged);
			checkBoxMtemp1.CheckedChanged -=  
				new EventHandler(checkBox_CheckedChanged);

			// 各表示用checkBoxにタブの状態を反映
			i = 0;
			//==============================b==============================
			//                      表示用checkBoxのFlag
			//==============================b==============================
			foreach (CheckBox cbox in DisplayCheckBox1)
			{
				lock (LockClass._lock_TabSets)
				{
					// The checkBox_CheckedChanged handlers were removed above, so these
					// assignments do not trigger them.
					if (cbox.Checked != TabSets[ActiveTabIndex].DisplayCheckBoxL[i])
							cbox.Checked = TabSets[ActiveTabIndex].DisplayCheckBoxL[i];
				}
				// timer1_Tick周りで値を使っている最中は値をいじらない
				while(_under_change_f){}
				i +=  1;
			}

			// checkBoxPress、checkBoxRev、checkBoxVaperT、checkBoxBathTに対するハンドラ再設定
			checkBoxPress1.CheckedChanged +=  
				new EventHandler(checkBox_CheckedChanged);
			checkBoxRev1.CheckedChanged +=  
				new EventHandler(checkBox_CheckedChanged);
			checkBoxVaperT1.CheckedChanged +=  
				new EventHandler(checkBox_CheckedChanged);
			checkBoxBathT1.CheckedChanged +=  
				new EventHandler(checkBox_CheckedChanged);
			checkBoxCoolerT1.CheckedChanged +=  
				new EventHandler(checkBox_CheckedChanged);
			checkBoxMpress1.CheckedChanged +=  
				new EventHandler(checkBox_CheckedChanged);
			checkBoxMtemp1.CheckedChanged +=  
				new EventHandler(checkBox_CheckedChanged);
		}

		/// <summary> UIを設定するメソッド   < summary>
		private void SetUI()
		{
            // 現在のトレンドの座標を記録しているやつを消す
			ReleaseAxPictureBox();
			TextBoxClear();
			SetButton();
			TextboxScaleCare();
			SetCheckBox();
			SetAxises();
			TrendClear(); //(画面の見えかたのクリア)
			lock (LockClass._lock_TabSets)
			{
				// Pens are created only for a tab that has none yet.
				if (TabSets[ActiveTabIndex].PenSetsL.Count == 0)   InitPens();
			}
			ChangePens();
			StopRapid();
			SetToolStripMenuItem();
			SetcontextMenuStrip();
		}

		/// <summary> テキストボックスのテキストをクリアするメソッド   < summary>
		private void TextBoxClear()
		{
			foreach (TextBox tbox in ValueTextBox1)
			{
				tbox.Text = "";
			}
		}

		/// <summary> ボタンの設定を行うメソッド   < summary>
		private void SetButton()
		{
			// buttonStart1有効化
			lock (LockClass._lock_TabSets)
			{
				// Start is enabled only when the tab can communicate and its stored flag is on.
				// Otherwise the flag is cleared so the tab keeps it off.
				if (GetTabsetsCanCommunicationF(ActiveTabIndex) && TabSets[ActiveTabIndex].ButtonStartEnabledL)    
				{                                                                                                                                                                                                                                        
					// 通信可能かつbuttonStart1が有効ならenabled = true
					buttonCom1.Enabled = false;
					buttonStart1.Enabled = true;
					TabSets[ActiveTabIndex].ButtonStartEnabledL = true;
				}
				else
				{
					// buttonStart1をenabled = false
					buttonCom1.Enabled = false;
					buttonStart1.Enabled = false;
					TabSets[ActiveTabIndex].ButtonStartEnabledL = false;
				}
			}
			// 「TEXT」input : 内容
			if(GetTabsetsCommunicatoinF(ActiveTabIndex))               
			{
				buttonCom1.Text = "通信停止";
			}
			else
			{
				buttonCom1.Text = "通信開始";
			}
			lock (LockClass._lock_TabSets)
			{
				if (GetTabsetsRecordF(ActiveTabIndex))   
				{
					buttonStart1.Text = "保存停止";
				}
				else
				{
					buttonStart1.Text = "保存開始";
				}
			}

			// バグ取り
			lock (LockClass._lock_TabSets)
			{
				if (TabSets[ActiveTabIndex].ButtonStartEnabledL)    
				{
					buttonStart1.Enabled = true;
				}
				else
				{
					buttonStart1.Enabled = false;
				}
			}

			//「TEXT」input : オートスケールで TRUE
			if (GetTabsetsAutoScaleF(ActiveTabIndex))                  
			{
				button2AutoScale.Text = "フリースケール";
			}
			else
			{
				button2AutoScale.Text = "オートスケール";
			}
		}

		/// <summary> チェックボックスなどの設定を行うメソッド   < summary>
		private void SetCheckBox()
		{
			if (GetTabsetsCanCommunicationF(ActiveTabIndex))    // 通信可能
			{
				// 「Enabled」input : TRUE 
				checkBox2Slave.Enabled = true;
				checkBoxHoming.Enabled = true;
				labelHoming.Enabled = true;
			}
			else
			{
				// 「Enabled」input : false
				checkBox2Slave.Enabled = false;
				// 「Enabled」input : false  checkBoxHomingはチェックを外す
				checkBoxHoming.Checked = false;
				// Homing is unchecked before being disabled, so a tab that cannot communicate
				// never keeps it on.
				checkBoxHoming.Enabled = false;
				labelHoming.Enabled = false;
			}
		}

		/// <summary> 各目盛ラベルの設定を行うメソッド   < summary>
		private void SetAxises()
		{
			// 温度目盛ラベルの補正値
			float dbl;
			lock (LockClass._lock_TabSets)
			{
				// Temperature unit index 1 (TempIndexL + 1 == 2) adds TEMP_GRADIENT to the
				// temperature labels.
				dbl = DecideCoefficientforLabel(TabSets[ActiveTabIndex].TempIndexL + 1);
			}
			// 温度と圧力目盛の位置を座標に記録
			SetAxPositionAtTabCange();
			// 目盛の表示・非表示
			SetAxVisible();  
			// 1圧力目盛のラベル設定
			InitSetPYAxisLabel(YAxP, EndYPAx, StartYPAx);
			// 2温度目盛のラベル設定
			InitSetYAxisLabelFlo(YAxT, EndYTAx + dbl, StartYTAx + dbl);
			// 3回転目盛
			InitSetYAxisLabelInt(YAxR, EndYRAx, StartYRAx);
			// 4目盛ラベルの位置設定
			YAxLabelLocation();
			// 5横軸目盛のラベルを初期化
			SetXAxisLabels();
			// 横軸目盛の表示幅
			InitSetXAxisSpan();
		}

		/// <summary> 温度目盛ラベルの補正値を決めるメソッド   < summary>
		/// <param name="dataentity" > 温度単位のインデックス+1   < /param>
		/// <returns >  2ならTEMP_GRADIENT、それ以外は0   < /returns>
		private float DecideCoefficientforLabel(int dataentity)
		{
			float dbl = 0f;
			if(dataentity == 2)
				dbl = TEMP_GRADIENT;

			return dbl;
		}

		/// <summary> タブ切り替え時に目盛の位置を変更するメソッド   < summary>
		private void SetAxPositionAtTabCange()
		{
			for (int i = 1; i <= 3; i++)
			{
				lock (LockClass._lock_TabSets)
				{
					// Each of slots 1 to 3 moves at most one axis, so AxisTurnL[1..3] must hold
					// each slot once.
					if (TabSets[ActiveTabIndex].AxisTurnL[1] == i)			//【温度がi番目】
					{
						// The current slot is X / AXIS_Y_WIDTH + 1, counted from 1. Example: width
						// 60 and X 120 give slot 3, so moving to slot 1 shifts by -120.
						int x = pictureBox11TempAx.Location.X / AXIS_Y_WIDTH + 1;
						int value = (i - x) * AXIS_Y_WIDTH;
						foreach (Control cont in _visible_change_set_t)
						{
							cont.Location = new Point(cont.Location.X + value, cont.Location.Y);
						}
					}
					else if (TabSets[ActiveTabIndex].AxisTurnL[2] == i)	//【圧力がi番目】
					{
						int x = pictureBox10PressAx.Location.X / AXIS_Y_WIDTH + 1;
						int value = (i - x) * AXIS_Y_WIDTH;
						foreach (Control cont in _visible_change_set_p)
						{
							cont.Location = new Point(cont.Location.X + value, cont.Location.Y);
						}
					}
					else if (TabSets[ActiveTabIndex].AxisTurnL[3] == i)	//【回転がi番目】
					{
						int x = pictureBox9RevAx.Location.X / AXIS_Y_WIDTH + 1;
						int value = (i - x) * AXIS_Y_WIDTH;
						foreach (Control cont in _visible_change_set_r)
						{
							cont.Location = new Point(cont.Location.X + value, cont.Location.Y);
						}
					}
				}
			}
		}

		/// <summary> 目盛の表示非表示及び表示幅を設定するメソッド   < summary>
		private void SetAxVisible()
		{
			SetAxVisibleT();
			SetAxVisibleP();
			SetAxVisibleR();
			SetPictureBox8Size();
		}

		/// <summary> 温度の目盛を表示するメソッド   < summary>
		private void SetAxVisibleT()
		{
			bool bl;
			lock (LockClass._lock_TabSets)
			{
				bl = TabSets[ActiveTabIndex].AxisDisplayL[1];
			} 
			if (bl)
			{
				foreach (Control cont in _visible_change_set_t)
				{
					cont.Visible = true;
				}
				// The end labels stay hidden even when the axis is shown, because the high and low
				// boxes stand in their place.
				label24YT1.Visible = false;
				label29YT6.Visible = false;
			}
			else
			{
				foreach (Control cont in _visible_change_set_t)
				{
					cont.Visible = false;
				}
			}
		}

		/// <summary> 圧力の目盛を表示するメソッド   < summary>
		private void SetAxVisibleP()
		{
			bool bl;
			lock (LockClass._lock_TabSets)
			{
				bl = TabSets[ActiveTabIndex].AxisDisplayL[2];
			}
			if (bl)
			{
				foreach (Control cont in _visible_change_set_p)
				{
					cont.Visible = true;
				}
				label30YP1.Visible = false;
				label35YP6.Visible = false;
			}
			else
			{
				foreach (Control cont in _visible_change_set_p)
				{
					cont.Visible = false;
				}
			}
		}

		/// <summary> 回転の目盛を表示するメソッド   < summary>
		private void SetAxVisibleR()
		{
			bool bl;
			lock (LockClass._lock_TabSets)
			{
				bl = TabSets[ActiveTabIndex].AxisDisplayL[3];
			}
			if (bl)
			{
				foreach (Control cont in _visible_change_set_r)
				{
					cont.Visible = true;
				}
				label36YR1.Visible = false;
				label41YR6.Visible = false;
			}
			else
			{
				foreach (Control cont in _visible_change_set_r)
				{
					cont.Visible = false;
				}
			}
		}

		/// <summary> 目盛の表示・非表示によって測定データ部の表示幅を設定するメソッド   < summary>
		private void SetPictureBox8Size()
		{
			int ax_config = 0;
			// 温度・圧力・回転目盛のうち表示される個数を調べる
			lock (LockClass._lock_TabSets)
			{
				// Index 0 is skipped, so only entries 1 to 3 count as axes.
				for (int i = 1; i < TabSets[ActiveTabIndex].AxisDisplayL.Count; i++)
				{
					if (TabSets[ActiveTabIndex].AxisDisplayL[i]) ax_config++;
				}
			}
			// Example: tab width 800, two axes of width 60 give a plot 680 wide starting at x 120.
			int wid = tabControl1.SelectedTab.Width - ax_config * AXIS_Y_WIDTH;		//トレンドの横幅
			// 測定データ部の左上座標
			pictureBox8UIGraph.Location = new Point(ax_config * AXIS_Y_WIDTH, 0);		//軸の分だけ右へ
			// 測定データの幅
			pictureBox8UIGraph.Width = wid;
			// 横軸目盛
			SetXAxisAtTabChange(wid, ax_config);
		}

		/// <summary> タブ切り替え時に横軸目盛を設定するメソッド   < summary>
		/// <param name="xax_width" > 横軸目盛の表示幅   < /param>
		/// <param name="num" > 縦軸目盛のうち表示される個数   < /param>
		private void SetXAxisAtTabChange(int xax_width,int num)
		{
			// The time axis sits 76 pixels above the bottom of the tab control, right of the shown
			// vertical axes.
			Point pnt = new Point(AXIS_Y_WIDTH * num, tabControl1.Height - 76);
			pictureBox12XAx.Location = pnt;
			pictureBox12XAx.Size = new Size(xax_width, 50);
			// The old bitmap is disposed only after the new one is assigned, so the box never
			// holds a disposed image.
			Image old = pictureBox12XAx.Image;
			pictureBox12XAx.Image = new Bitmap(pictureBox12XAx.Width, pictureBox12XAx.Height);
			if (old != null) old.Dispose();
			Graphics graph = Graphics.FromImage(pictureBox12XAx.Image);
			pictureBox12XAx.BackColor = BACK_COLOR;
			XAxisWrite(pictureBox12XAx, pictureBox12XAx.Image, graph);
			pictureBox12XAx.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			// 横軸目盛のラベル位置調整
			SetXAxLabelLocation();
			graph.Dispose();
		}
		#endregion
	}
}
