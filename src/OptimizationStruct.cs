/*
 * Searches, week by week, for the split of each week's budget across media that gives the highest
 * total reach. Each week's weight array holds one workday share per medium, followed by one
 * weekend share per medium. setMoney turns these shares into money (5/7 of the budget for
 * workdays, 2/7 for weekends) and then into whole GRPs per medium, which calculate passes to a
 * ReachCurve. maximizeReach first counts the candidate splits for the progress bar with
 * maxReachSteps, then runs maxReach, which tries every split in 0.1 steps within each medium's
 * bounds and keeps the best. calculate(-1, ...) must run before any single-week call, because only
 * that call creates resultCurve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace MediaMix
{
	[Serializable()]
	public class OptimizationStruct
	{
		private Mix mix;
		/// <summary>
		/// One entry per week of the mix; the constructor fills it with default WeekStruct objects.
		/// </summary>
		private WeekStruct[] weekStructs;
		
		/// <summary>
		/// Keyed by medium name, with one value per week; setMoney rebuilds these from the week
		/// weights and budgets.
		/// </summary>
		private Dictionary<string,float[]> wrkdayOriginalMoney;
		private Dictionary<string,float[]> wkndOriginalMoney;
		
		/// <summary>
		/// GRPs derived from the money arrays above, keyed and indexed the same way.
		/// </summary>
		private Dictionary<string,int[]> weeksWrkGRPS;
		private Dictionary<string,int[]> weeksWkndGRPS;

		public ReachCurve resultCurve;
		public int optFreq;
		
		private float bestReach;
		private float[] bestWeights;
		private int maxReachNumberOfSteps;
		
		public enum OPTIM_TYPE {NONE, REACH_MAXIMIZATION};
		public OPTIM_TYPE optimType;
		
		/// <summary>
		/// Structure for optimization of marketing mix.
		/// </summary>
		/// <param name="mix">Mix to be optimized.</param>
		public OptimizationStruct(Mix mix)
		{
			this.mix = mix;
			this.weekStructs = new WeekStruct[mix.Weeks];
			for(int i = 0; i < this.weekStructs.Length; i++)
			{
				this.weekStructs[i] = new WeekStruct();
			}
		}
		public void setWeekStruct(int i, WeekStruct wS)
		{
			this.weekStructs[i] = wS;
			// Replacing a single week reallocates the dictionaries and rebuilds money and GRPs for
			// all weeks.
			setMoney(-1);
		}
		private void setMoney(int whatWeek)
		{
			// -1 means every week: each medium gets fresh arrays with one slot per week.
			if(whatWeek == -1)
			{
				this.wrkdayOriginalMoney = new Dictionary<string, float[]>();
				this.wkndOriginalMoney = new Dictionary<string, float[]>();
				this.weeksWrkGRPS = new Dictionary<string, int[]>();
				this.weeksWkndGRPS = new Dictionary<string, int[]>();
				foreach(string s in Config.getInstance().MEDIA)
				{
					this.wrkdayOriginalMoney[s] = new float[this.weekStructs.Length];
					this.wkndOriginalMoney[s] = new float[this.weekStructs.Length];
					this.weeksWrkGRPS[s] = new int[this.weekStructs.Length];
					this.weeksWkndGRPS[s] = new int[this.weekStructs.Length];
				}
			}
			
			for(int i = 0; i < this.weekStructs.Length; i++)
			{
				if(whatWeek == -1 || whatWeek == i)
				{
					for(int j = 0; j < Config.getInstance().MEDIA.Length; j++)
					{
						// Example: budget 700 and workday share 0.5 give 700*0.5*5/7 = 250; a
						// weekend share of 0.5 gives 700*0.5*2/7 = 100.
						this.wrkdayOriginalMoney[Config.getInstance().MEDIA[j]][i] = this.weekStructs[i].weight[j] * this.weekStructs[i].budget * 5 / 7;
						this.wkndOriginalMoney[Config.getInstance().MEDIA[j]][i] = this.weekStructs[i].weight[j+Config.getInstance().MEDIA.Length] * this.weekStructs[i].budget * 2 / 7;
					}
				}
			}
			
			foreach(string s in Config.getInstance().MEDIA)
			{
				// Money becomes GRPs by dividing by the medium's GRP price and truncating; the
				// small addend keeps a zero price from dividing by zero. With 250 and a price of
				// 40 this gives 6. GRPs are recomputed for every week, not only whatWeek.
				this.weeksWrkGRPS[s] = this.wrkdayOriginalMoney[s].Select(x => (int)(x/(this.mix.getGrpPrice(s)+0.0001f))).ToArray();
				this.weeksWkndGRPS[s] = this.wkndOriginalMoney[s].Select(x => (int)(x/(this.mix.getGrpPrice(s)+0.0001f))).ToArray();
			}
		}
		public void calculate(int whatWeek, int maxFreq, bool onlyTotals)
		{
			setMoney(whatWeek);
			bool[] freqs = new bool[maxFreq];
			// optFreq is the one frequency flagged in freqs, so it must be below maxFreq.
			freqs[optFreq] = true;
			if(whatWeek == -1)
			{
				this.resultCurve = new ReachCurve(this.mix, this.mix.Weeks, this.weeksWrkGRPS, this.weeksWkndGRPS,
				                                  maxFreq, this.optFreq, freqs);
			}
			else
			{
				if(onlyTotals)
				{
					// The existing curve is updated for this week only; onlyTotals limits the
					// update to the "Total" row.
					resultCurve.calculateForMedium(whatWeek, "Total");
				}
				else
				{
					resultCurve.calculateAll(whatWeek);
				}
			}
		}
		/// <summary>
		/// Counts, without calculating, the leaves maxReach will evaluate, so the progress bar
		/// maximum matches its inc calls. Example: with two media bounded 0 to 1, the first workday
		/// share runs 0, 0.1 … 1.0 and the second takes the rest, giving 11 steps.
		/// </summary>
		private void maxReachSteps(int whatWeek, bool workday, float sumOfWeights, int startPos)
		{
			int weightStartPos = 0;
			if(!workday) 
			{
				weightStartPos = this.weekStructs[whatWeek].weight.Length/2;
			}
			if(this.weekStructs[whatWeek].budget == 0) return;
			// The last position of the half takes whatever share remains, and that split counts
			// only if the remainder lies within its bounds.
			if(startPos == weightStartPos + this.weekStructs[whatWeek].weight.Length/2-1)
			{
				if(sumOfWeights < this.weekStructs[whatWeek].minWeight[startPos] - 0.0001f 
				   || sumOfWeights > this.weekStructs[whatWeek].maxWeight[startPos] + 0.0001f)
				{
					return;
				}
				this.maxReachNumberOfSteps++;
				return;
			}
			// Shares step by 0.1 and may not exceed what remains of the half's total; the 0.0001
			// tolerance absorbs float error from the repeated 0.1 additions.
			for(float weight = this.weekStructs[whatWeek].minWeight[startPos]; weight < sumOfWeights+0.0001f && weight < this.weekStructs[whatWeek].maxWeight[startPos] + 0.0001f; weight += 0.1f)
			{
				this.maxReachSteps(whatWeek, workday, sumOfWeights - weight, startPos + 1);
			}
		}
		public void maximizeReach()
		{
			foreach(WeekStruct wS in this.weekStructs)
			{
				// All weights start at zero, so the weekend half stays zero while the workday half
				// is searched.
				wS.weight = new float[Config.getInstance().MEDIA.Length*2];
			}
			this.bestWeights = new float[Config.getInstance().MEDIA.Length*2];
			this.calculate(-1, this.mix.Project.maxfreq, false);
			StaticNonSerializableGUI.pbar.ShowBar();
			StaticNonSerializableGUI.pbar.setValue(0);
			this.maxReachNumberOfSteps = 0;
			for(int i = 0; i < this.weekStructs.Length; i++)
			{
				// Each half starts with a total share of 1; the weekend half begins at index
				// MEDIA.Length.
				this.maxReachSteps(i, true, 1, 0);
				this.maxReachSteps(i, false, 1, Config.getInstance().MEDIA.Length);
			}
			StaticNonSerializableGUI.pbar.setMax(this.maxReachNumberOfSteps);
			for(int i = 0; i < this.weekStructs.Length; i++)
			{
				// The workday half is searched first. Its best weights are written back and the
				// week is recalculated before the weekend half is searched, so the weekend search
				// builds on the chosen workday mix. Each half starts its search with no best reach.
				this.bestReach = -1;
				this.maxReach(i, true, 1, 0);
				for(int j = 0; j < this.weekStructs[i].weight.Length; j++)
				{
					this.weekStructs[i].weight[j] = this.bestWeights[j];
				}
				this.calculate(i, this.mix.Project.maxfreq, false);
				this.bestReach = -1;
				this.maxReach(i, false, 1, Config.getInstance().MEDIA.Length);
				for(int j = 0; j < this.weekStructs[i].weight.Length; j++)
				{
					this.weekStructs[i].weight[j] = this.bestWeights[j];
					this.bestWeights[j] = 0;
				}
				this.calculate(i, this.mix.Project.maxfreq, false);
			}
			StaticNonSerializableGUI.pbar.hide();
		}
		private void maxReach(int whatWeek, bool workday, float sumOfWeights, int startPos)
		{
			int weightStartPos = 0;
			if(!workday) 
			{
				weightStartPos = this.weekStructs[whatWeek].weight.Length/2;
			}
			// A week without budget gets all-zero weights.
			if(this.weekStructs[whatWeek].budget == 0)
			{
				for(int i = 0; i < this.bestWeights.Length; i++)
				{
					this.bestWeights[i] = 0;
				}
				return;
			}
			if(startPos == weightStartPos + this.weekStructs[whatWeek].weight.Length/2-1)
			{
				this.weekStructs[whatWeek].weight[startPos] = sumOfWeights;
				if(sumOfWeights < this.weekStructs[whatWeek].minWeight[startPos] - 0.0001f 
				   || sumOfWeights > this.weekStructs[whatWeek].maxWeight[startPos] + 0.0001f)
				{
					return;
				}
				this.weekStructs[whatWeek].weight[startPos] = sumOfWeights;
				// Each complete split is scored by the week's total reach. Because bestReach
				// starts at -1, the first split scored above -1 is kept. The whole weight array is
				// copied, so the weekend search carries the workday shares already chosen.
				this.calculate(whatWeek, this.mix.Project.maxfreq, true);
				if(this.resultCurve.totalKPlustReach > bestReach)
				{
					this.bestReach = this.resultCurve.totalKPlustReach;
					for(int i = 0; i < Config.getInstance().MEDIA.Length*2; i++)
					{
						this.bestWeights[i] = this.weekStructs[whatWeek].weight[i];
					}
				}
				StaticNonSerializableGUI.pbar.inc();
				return;
			}
			for(float weight = this.weekStructs[whatWeek].minWeight[startPos]; weight < sumOfWeights+0.0001f && weight < this.weekStructs[whatWeek].maxWeight[startPos] + 0.0001f; weight += 0.1f)
			{
				// The share is written in place before recursing, so at the leaf the weight array
				// holds the full candidate split.
				this.weekStructs[whatWeek].weight[startPos] = weight;
				this.maxReach(whatWeek, workday, sumOfWeights - weight, startPos + 1);
			}
		}
		
		public WeekStruct[] WeekStructs
		{
		    get { return this.weekStructs; }
		}
	}
}
