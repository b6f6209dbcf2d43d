-- Stand-in, loaded into PostgreSQL by run.sh, for two outside systems that the Funds View page talks to:
-- * the back-office database: users, the session keys their product logins recorded, their periodicities;
-- * the RMS query service: rmsqs_requests is its queue, and the trigger below answers each funds-view
--   request (report type 0, CommonMethods.ReportType.FundsView) from the account figures the service holds.
-- Sample accounts at the end.

CREATE TABLE users (user_id text PRIMARY KEY, group_id text, user_code text, group_code text, manager_version text);
CREATE TABLE user_sessions (user_id text, group_id text, product_code int, session_key text, PRIMARY KEY (user_id, group_id, product_code));
CREATE TABLE periodicities (user_id text, group_id text, n_periodicity int, periodicity_name text, n_market_segment_id int);

CREATE TABLE rmsqs_requests (req_id serial PRIMARY KEY, queue_path text, user_id text, group_id text, dealer_code text, group_code text,
  manager_version text, trans_type int, report_type int, window_type int, n_flag int, requested_at timestamp DEFAULT now());
-- One row a funds view line, in display order.
CREATE TABLE account_figures (user_id text, group_id text, n_periodicity int, line_no int, description text,
  trading numeric(18,2), ipo numeric(18,2), mf numeric(18,2));
CREATE TABLE fundsview_replies (LIKE account_figures, total numeric(18,2));

-- Answers a funds-view request for every periodicity of the requested market segment (the window type).
CREATE FUNCTION answer_rmsqs_request() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
  IF NEW.report_type = 0 THEN
    DELETE FROM fundsview_replies r USING periodicities p
      WHERE r.user_id = NEW.user_id AND r.group_id = NEW.group_id AND p.user_id = r.user_id AND p.group_id = r.group_id
        AND p.n_periodicity = r.n_periodicity AND p.n_market_segment_id = NEW.window_type;
    INSERT INTO fundsview_replies
      SELECT f.*, f.trading + f.ipo + f.mf FROM account_figures f JOIN periodicities p USING (user_id, group_id, n_periodicity)
      WHERE f.user_id = NEW.user_id AND f.group_id = NEW.group_id AND p.n_market_segment_id = NEW.window_type;
  END IF;
  RETURN NEW;
END $$;
CREATE TRIGGER answer_rmsqs_request AFTER INSERT ON rmsqs_requests FOR EACH ROW EXECUTE FUNCTION answer_rmsqs_request();

-- USERA: manager version outside the 10X+CRP list, two periodicities on different segments.
-- USERB: version in the list, one periodicity. Product code 0 is the plain entry, 3 Product=TWS.
INSERT INTO users VALUES ('USERA', 'GRP1', 'DLRA', 'GCA', '9.0.0.1'), ('USERB', 'GRP1', 'DLRB', 'GCB', '10.0.0.4');
INSERT INTO user_sessions VALUES ('USERA', 'GRP1', 0, 'KEYA'), ('USERA', 'GRP1', 3, 'KEYA-TWS'),
  ('USERB', 'GRP1', 0, 'KEYB'), ('USERB', 'GRP1', 3, 'KEYB-TWS');
INSERT INTO periodicities VALUES ('USERA', 'GRP1', 1, 'Daily', 1), ('USERA', 'GRP1', 2, 'Weekly', 2), ('USERB', 'GRP1', 1, 'Daily', 1);

INSERT INTO account_figures SELECT 'USERA', 'GRP1', 1, v.* FROM (VALUES
  (0, 'Deposit', 10000, 2000, 1000), (1, 'Funds Transferred Today', 500, 250, -200), (2, 'Funds Withdrawal', -300, 0, -100),
  (3, 'Adhoc Deposit', 1000, 0, 0),
  (4, 'Collateral Benefit', 4000, 0, 0), (5, 'DP', 2500, 0, 0), (6, 'Pool', 1000, 0, 0), (7, 'SAR', 500, 0, 0),
  (8, 'Credit For Sale', 1500, 0, 0), (9, 'DP', 1000, 0, 0), (10, 'Pool', 300, 0, 0), (11, 'SAR', 200, 0, 0),
  (12, 'Total Limit', 17200, 2250, 700),
  (13, 'Limit Utilization', 3000, 500, 200), (14, 'Equity', 1500, 0, 0), (15, 'Equity Derivatives', 1000, 0, 0),
  (16, 'Commodity', 300, 0, 0), (17, 'Currency', 200, 0, 0), (18, 'Mutual Fund', 200, 0, 0),
  (19, 'Booked Profit/Loss', 800, 0, 0), (20, 'Equity', 500, 0, 0), (21, 'Equity Derivatives', 200, 0, 0),
  (22, 'Commodity', 100, 0, 0), (23, 'Currency', 0, 0, 0),
  (24, 'MTM Profit/Loss', -1250.50, 0, 0), (25, 'Equity', -1000, 0, 0), (26, 'Equity Derivatives', -250.50, 0, 0),
  (27, 'Commodity', 0, 0, 0), (28, 'Currency', 0, 0, 0),
  (29, 'Total Utilization', 4250.50, 500, 200), (30, 'Net Available Funds', 12949.50, 1750, 500),
  (31, 'For Trading', 12949.50, 1750, 500), (32, 'For Allocation/Withdrawal', 8000, 0, 0),
  (33, 'T5 Collateral Limit', 3000, 0, 0), (34, 'T5 Haircut Limit', 2700, 0, 0),
  (35, 'T5 Credit For Sale', 1200, 0, 0), (36, 'T5 Haircut Credit For Sale', 1080, 0, 0)) v;
-- The Weekly periodicity holds half the Daily figures.
INSERT INTO account_figures SELECT user_id, group_id, 2, line_no, description, trading / 2, ipo / 2, mf / 2
  FROM account_figures WHERE user_id = 'USERA';

INSERT INTO account_figures SELECT 'USERB', 'GRP1', 1, v.* FROM (VALUES
  (0, 'Deposit', 20000, 0, 0), (1, 'Cash Deposit', 12000, 0, 0), (2, 'Adhoc Deposit', 3000, 0, 0),
  (3, 'Overdraft Limit', 2000, 0, 0), (4, 'Notional Deposit', 1500, 0, 0), (5, 'Misc Deposit', 1000, 0, 0),
  (6, 'Manual Collateral', 500, 0, 0),
  (7, 'Funds Transferred Today', 0, 0, 0), (8, 'Funds Withdrawal', -1000, 0, 0),
  (9, 'Collateral Benefit', 6000, 0, 0), (10, 'DP', 3000, 0, 0), (11, 'Pool', 2000, 0, 0), (12, 'SAR', 1000, 0, 0),
  (13, 'DP Pledged', 2500, 0, 0), (14, 'Pool Pledged', 1500, 0, 0), (15, 'Collateral Max Limit', 8000, 0, 0),
  (16, 'Credit For Sale', 2500, 0, 0), (17, 'DP', 1500, 0, 0), (18, 'Pool', 600, 0, 0), (19, 'SAR', 400, 0, 0),
  (20, 'CFS Max Limit', 5000, 0, 0),
  (21, 'Option Credit For Sale', 700, 0, 0), (22, 'Securities', 700, 0, 0), (23, 'Option CFS Max Limit', 1000, 0, 0),
  (24, 'Total Limit', 28200, 0, 0), (25, 'Multiplier', 2, 0, 0),
  (26, 'Limit Utilization', 27000, 0, 0), (27, 'Equity', 20000, 0, 0), (28, 'Equity Derivatives', 5000, 0, 0),
  (29, 'Commodity', 1500, 0, 0), (30, 'Currency', 500, 0, 0), (31, 'Mutual Fund', 0, 0, 0),
  (32, 'Booked Profit/Loss', -600, 0, 0), (33, 'Equity', -600, 0, 0), (34, 'Equity Derivatives', 0, 0, 0),
  (35, 'Commodity', 0, 0, 0), (36, 'Currency', 0, 0, 0),
  (37, 'MTM Profit/Loss', 400, 0, 0), (38, 'Equity', 400, 0, 0), (39, 'Equity Derivatives', 0, 0, 0),
  (40, 'Commodity', 0, 0, 0), (41, 'Currency', 0, 0, 0),
  (42, 'Total Utilization', 27200, 0, 0), (43, 'Net Available Funds', 1000, 0, 0),
  (44, 'For Trading', 1000, 0, 0), (45, 'For Allocation/Withdrawal', 300, 0, 0),
  (46, 'T5 Collateral Limit', 4000, 0, 0), (47, 'T5 Haircut Limit', 3600, 0, 0),
  (48, 'T5 Credit For Sale', 1800, 0, 0), (49, 'T5 Haircut Credit For Sale', 1620, 0, 0)) v;
