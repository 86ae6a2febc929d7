-- The PC database, created at the first start in the session schema (PostgreSQL). The modules
-- that have their own creation code (bearings, events, narratives, grease guns) create their
-- tables themselves; this file holds the rest and the seed rows the jobs need.

CREATE TABLE tbl_mast_users (
    user_id serial PRIMARY KEY,
    user_name varchar(50) NOT NULL UNIQUE,
    user_password varchar(50) NOT NULL,
    user_rights integer NOT NULL);

CREATE TABLE tbl_mast_sysconfig (
    cfg_id serial PRIMARY KEY,
    cfg_type integer NOT NULL,
    cfg_key integer NOT NULL,
    cfg_value varchar(255) NOT NULL);

CREATE TABLE tbl_mast_sensortypes (
    st_id serial PRIMARY KEY,
    st_name varchar(50) NOT NULL,
    st_unit varchar(10) NOT NULL,
    st_key smallint NOT NULL);

CREATE TABLE tbl_mast_sensors (
    sen_id serial PRIMARY KEY,
    st_id integer NOT NULL,
    sen_name varchar(100) NOT NULL,
    soft_id varchar(6) NOT NULL,
    hard_id varchar(15) NOT NULL,
    para_one integer, para_two integer, para_three integer, para_four integer);

CREATE TABLE tbl_mast_nodes (
    node_id serial PRIMARY KEY,
    node_name varchar(50),
    node_parentid integer,
    node_key integer,
    node_order integer,
    node_name_mapped varchar(50));

CREATE TABLE tbl_mast_categorydetail (
    det_id serial PRIMARY KEY,
    node_id integer NOT NULL,
    cat_intervel integer, intervel_type integer,
    soft_id varchar(6) NOT NULL,
    emissivity float,
    filter_mk1 integer, mixer_mk1 integer, filter_mk2 integer, mixer_mk2 integer,
    recordtime integer, samplerate integer, sensivity integer, volume integer,
    grease_id integer, max_grease_qty integer, max_grease_shot integer,
    bearing_id integer, bearing_rotating_speed integer, replenishment integer,
    nb_shot_step1 integer, nb_shot_step2 integer, nb_shot_other_step integer,
    churning_time integer, greasegun_id integer);

CREATE TABLE tbl_mast_grease (
    grease_id serial PRIMARY KEY,
    grease_type varchar(12) NOT NULL,
    grease_order integer);

-- Measurement points: the images of a node, the sensors a user owns.
CREATE TABLE tbl_mast_sysimages (
    img_id serial PRIMARY KEY,
    img_type integer NOT NULL,
    img_data bytea);

CREATE TABLE tbl_mast_nodeimages (
    node_id integer NOT NULL,
    img_id integer NOT NULL);

CREATE TABLE tbl_mast_userownedsensors (
    user_id integer NOT NULL,
    soft_id varchar(6) NOT NULL,
    is_extended boolean NOT NULL,
    sensor_order integer NOT NULL);

CREATE TABLE tbl_mast_operators (
    op_id serial PRIMARY KEY,
    op_name varchar(30));

CREATE TABLE tbl_mast_logbook (
    session timestamp PRIMARY KEY,
    op_id integer);

CREATE TABLE tbl_tran_measur_acousticbasic (mes_id serial PRIMARY KEY, node_id integer, mes_flag bit(1), mes_softid varchar(6),
    mes_rms float, mes_peak float, mes_sensivity float, mes_datetime timestamp,
    mes_senserial integer, mes_instserial integer, mes_senlcdate timestamp, mes_inslcdate timestamp);
CREATE TABLE tbl_tran_measur_massflowbasic (mes_id serial PRIMARY KEY, node_id integer, mes_flag bit(1), mes_softid varchar(6),
    mes_rms float, mes_datetime timestamp,
    mes_senserial integer, mes_instserial integer, mes_senlcdate timestamp, mes_inslcdate timestamp);
CREATE TABLE tbl_tran_measur_rpmbasic (mes_id serial PRIMARY KEY, node_id integer, mes_flag bit(1), mes_softid varchar(6),
    mes_rms float, mes_datetime timestamp,
    mes_senserial integer, mes_instserial integer, mes_senlcdate timestamp, mes_inslcdate timestamp);
CREATE TABLE tbl_tran_measur_tempbasic (mes_id serial PRIMARY KEY, node_id integer, mes_flag bit(1), mes_softid varchar(6),
    mes_rms float, mes_datetime timestamp,
    mes_senserial integer, mes_instserial integer, mes_senlcdate timestamp, mes_inslcdate timestamp, mes_emissivity float DEFAULT 1);
CREATE TABLE tbl_tran_measur_ultrabasic (mes_id serial PRIMARY KEY, node_id integer, mes_flag bit(1), mes_softid varchar(6),
    mes_rms float, mes_peak float, mes_sensivity float, mes_filter integer, mes_resonant integer, mes_mixer integer, mes_datetime timestamp,
    mes_senserial integer, mes_instserial integer, mes_senlcdate timestamp, mes_inslcdate timestamp,
    mes_realpeak float, mes_recordtime integer, mes_samplerate integer DEFAULT 128000,
    mes_nb_grease_shot float, mes_lube_alarm_status integer, mes_grease_id integer, mes_greasegun_id integer);
CREATE TABLE tbl_tran_measur_ultraextended (mes_id serial PRIMARY KEY, node_id integer, mes_flag bit(1), mes_softid varchar(6),
    mes_rms float, mes_peak float, mes_sensivity float, mes_filter integer, mes_resonant integer, mes_mixer integer, mes_datetime timestamp,
    mes_senserial integer, mes_instserial integer, mes_senlcdate timestamp, mes_inslcdate timestamp,
    mes_avgrpm integer, mes_realpeak float, mes_recordtime integer);
CREATE TABLE tbl_tran_measur_humiditybasic (mes_id serial PRIMARY KEY, node_id integer, mes_flag bit(1), mes_softid varchar(6),
    mes_dry float, mes_relativehumidity float, mes_datetime timestamp,
    mes_senserial integer, mes_instserial integer, mes_senlcdate timestamp, mes_inslcdate timestamp);
CREATE TABLE tbl_tran_measur_accelerobasic (mes_id serial PRIMARY KEY, node_id integer, mes_flag bit(1), mes_softid varchar(6),
    mes_rms float, mes_realpeak float, mes_sensivity float, mes_filter integer, mes_resonant integer, mes_mixer integer, mes_datetime timestamp,
    mes_senserial integer, mes_instserial integer, mes_senlcdate timestamp, mes_inslcdate timestamp,
    mes_speed float, mes_recordtime integer, mes_samplerate integer);
CREATE TABLE tbl_tran_measur_acceleroextended (mes_id serial PRIMARY KEY, node_id integer, mes_flag bit(1), mes_softid varchar(6),
    mes_rms float, mes_realpeak float, mes_sensivity float, mes_filter integer, mes_resonant integer, mes_mixer integer, mes_datetime timestamp,
    mes_senserial integer, mes_instserial integer, mes_senlcdate timestamp, mes_inslcdate timestamp,
    mes_avgrpm integer, mes_recordtime integer, mes_speed float);

CREATE TABLE tbl_trans_wavefiles (
    wave_id serial PRIMARY KEY,
    mes_id integer, node_id integer,
    wave_name varchar(50), sample_rate integer, noof_samples integer, bits_persample integer);

-- Survey lists: df_id is the database root the list belongs to, para_one the list
-- kind (SurveyListBusinessLogic.SurveyListTypes: 0 SDT270, 1 IXVILIO).
CREATE TABLE tbl_mast_lists (
    lst_id serial PRIMARY KEY,
    lst_name varchar(50) NOT NULL,
    df_id integer NOT NULL,
    lst_order integer NOT NULL,
    para_one integer,
    para_two integer);

CREATE TABLE tbl_mast_listnodes (
    ln_id serial PRIMARY KEY,
    lst_id integer NOT NULL,
    node_id integer NOT NULL,
    ln_order integer NOT NULL);

-- Seed rows: the administrator with every right (UserRights Read | Write), the default
-- operator, one database root (node_key 0) and the default settings (SysConfigTypes.Default).
INSERT INTO tbl_mast_users (user_name, user_password, user_rights) VALUES ('admin', 'admin', 3);
INSERT INTO tbl_mast_operators (op_name) VALUES ('Default');
INSERT INTO tbl_mast_nodes (node_name, node_parentid, node_key, node_order) VALUES ('Database', NULL, 0, 0);
INSERT INTO tbl_mast_sysconfig (cfg_type, cfg_key, cfg_value) VALUES
    (0, 1, '1'), (0, 4, '1024'), (0, 5, '0'), (0, 6, '10000'),
    (0, 7, '0'), (0, 8, '0'), (0, 9, '0'), (0, 10, '0'), (0, 11, '0'), (0, 12, '0'), (0, 13, '0'), (0, 16, '0');

-- Groups: st_key is SensorBusinessLogic.SensorGroups.
INSERT INTO tbl_mast_sensortypes (st_name, st_unit, st_key) VALUES ('Unknown', 'dBuV', 0), ('Ultrasound', 'dBuV', 1), ('Ultrasound dynamic', 'dBuV', 2), ('Temperature', '°C', 3), ('RPM', 'RPM', 4), ('Mass flow', 'dBuV', 5), ('Acoustic', 'dBuV', 6), ('Humidity', '%RH-°C', 7), ('Accelerometer', 'g', 8), ('Accelerometer dynamic', 'g', 9);
-- Sensors by the SoftIDs the program names; the high byte of the SoftID gives the group.
INSERT INTO tbl_mast_sensors (st_id, sen_name, soft_id, hard_id) VALUES
(2, 'Ultrasound 0x0201', '0x0201', '0201'),
(2, 'Ultrasound 0x0202', '0x0202', '0202'),
(2, 'Ultrasound 0x0203', '0x0203', '0203'),
(2, 'Ultrasound 0x0204', '0x0204', '0204'),
(2, 'Ultrasound 0x0205', '0x0205', '0205'),
(2, 'Ultrasound 0x0206', '0x0206', '0206'),
(2, 'Ultrasound 0x0207', '0x0207', '0207'),
(2, 'Ultrasound 0x0208', '0x0208', '0208'),
(2, 'Ultrasound 0x0209', '0x0209', '0209'),
(2, 'Ultrasound 0x020A', '0x020A', '020A'),
(2, 'Ultrasound 0x020B', '0x020B', '020B'),
(2, 'Ultrasound 0x020C', '0x020C', '020C'),
(2, 'Ultrasound 0x020D', '0x020D', '020D'),
(2, 'Ultrasound 0x020E', '0x020E', '020E'),
(2, 'Ultrasound 0x020F', '0x020F', '020F'),
(2, 'Ultrasound 0x0210', '0x0210', '0210'),
(2, 'Ultrasound 0x0211', '0x0211', '0211'),
(2, 'Ultrasound 0x0214', '0x0214', '0214'),
(2, 'Ultrasound 0x0215', '0x0215', '0215'),
(2, 'Ultrasound 0x0216', '0x0216', '0216'),
(2, 'Ultrasound 0x0217', '0x0217', '0217'),
(2, 'Ultrasound 0x0219', '0x0219', '0219'),
(2, 'Ultrasound 0x0220', '0x0220', '0220'),
(2, 'Ultrasound 0x0221', '0x0221', '0221'),
(2, 'Ultrasound 0x0222', '0x0222', '0222'),
(2, 'Ultrasound 0x0229', '0x0229', '0229'),
(2, 'Ultrasound 0x0239', '0x0239', '0239'),
(3, 'Ultrasound dynamic 0x0301', '0x0301', '0301'),
(3, 'Ultrasound dynamic 0x0302', '0x0302', '0302'),
(3, 'Ultrasound dynamic 0x0303', '0x0303', '0303'),
(3, 'Ultrasound dynamic 0x0304', '0x0304', '0304'),
(3, 'Ultrasound dynamic 0x0305', '0x0305', '0305'),
(3, 'Ultrasound dynamic 0x0306', '0x0306', '0306'),
(3, 'Ultrasound dynamic 0x0307', '0x0307', '0307'),
(3, 'Ultrasound dynamic 0x0308', '0x0308', '0308'),
(3, 'Ultrasound dynamic 0x0309', '0x0309', '0309'),
(3, 'Ultrasound dynamic 0x030A', '0x030A', '030A'),
(3, 'Ultrasound dynamic 0x030B', '0x030B', '030B'),
(3, 'Ultrasound dynamic 0x030C', '0x030C', '030C'),
(3, 'Ultrasound dynamic 0x030D', '0x030D', '030D'),
(3, 'Ultrasound dynamic 0x030E', '0x030E', '030E'),
(3, 'Ultrasound dynamic 0x030F', '0x030F', '030F'),
(3, 'Ultrasound dynamic 0x0310', '0x0310', '0310'),
(3, 'Ultrasound dynamic 0x0311', '0x0311', '0311'),
(3, 'Ultrasound dynamic 0x0314', '0x0314', '0314'),
(3, 'Ultrasound dynamic 0x0315', '0x0315', '0315'),
(3, 'Ultrasound dynamic 0x0316', '0x0316', '0316'),
(3, 'Ultrasound dynamic 0x0317', '0x0317', '0317'),
(3, 'Ultrasound dynamic 0x0319', '0x0319', '0319'),
(3, 'Ultrasound dynamic 0x0320', '0x0320', '0320'),
(3, 'Ultrasound dynamic 0x0321', '0x0321', '0321'),
(3, 'Ultrasound dynamic 0x0322', '0x0322', '0322'),
(3, 'Ultrasound dynamic 0x0329', '0x0329', '0329'),
(3, 'Ultrasound dynamic 0x0339', '0x0339', '0339'),
(3, 'Ultrasound dynamic 0x0401', '0x0401', '0401'),
(3, 'Ultrasound dynamic 0x0402', '0x0402', '0402'),
(3, 'Ultrasound dynamic 0x0403', '0x0403', '0403'),
(3, 'Ultrasound dynamic 0x0404', '0x0404', '0404'),
(3, 'Ultrasound dynamic 0x0405', '0x0405', '0405'),
(3, 'Ultrasound dynamic 0x0408', '0x0408', '0408'),
(3, 'Ultrasound dynamic 0x040A', '0x040A', '040A'),
(3, 'Ultrasound dynamic 0x040C', '0x040C', '040C'),
(3, 'Ultrasound dynamic 0x040D', '0x040D', '040D'),
(3, 'Ultrasound dynamic 0x040E', '0x040E', '040E'),
(3, 'Ultrasound dynamic 0x040F', '0x040F', '040F'),
(3, 'Ultrasound dynamic 0x0410', '0x0410', '0410'),
(3, 'Ultrasound dynamic 0x0411', '0x0411', '0411'),
(3, 'Ultrasound dynamic 0x0414', '0x0414', '0414'),
(3, 'Ultrasound dynamic 0x0415', '0x0415', '0415'),
(3, 'Ultrasound dynamic 0x0416', '0x0416', '0416'),
(3, 'Ultrasound dynamic 0x0417', '0x0417', '0417'),
(3, 'Ultrasound dynamic 0x0420', '0x0420', '0420'),
(3, 'Ultrasound dynamic 0x0421', '0x0421', '0421'),
(3, 'Ultrasound dynamic 0x0422', '0x0422', '0422'),
(7, 'Acoustic 0x0601', '0x0601', '0601'),
(5, 'RPM 0x0801', '0x0801', '0801'),
(5, 'RPM 0x0802', '0x0802', '0802'),
(4, 'Temperature 0x0901', '0x0901', '0901'),
(4, 'Temperature 0x0902', '0x0902', '0902'),
(4, 'Temperature 0x0903', '0x0903', '0903'),
(4, 'Temperature 0x0905', '0x0905', '0905'),
(6, 'Mass flow 0x0A00', '0x0A00', '0A00'),
(6, 'Mass flow 0x0A01', '0x0A01', '0A01'),
(6, 'Mass flow 0x0A02', '0x0A02', '0A02'),
(6, 'Mass flow 0x0A03', '0x0A03', '0A03'),
(6, 'Mass flow 0x0A04', '0x0A04', '0A04'),
(6, 'Mass flow 0x0A05', '0x0A05', '0A05'),
(1, 'Unknown 0x0B01', '0x0B01', '0B01'),
(9, 'Accelerometer 0x0C01', '0x0C01', '0C01'),
(9, 'Accelerometer 0x0C02', '0x0C02', '0C02'),
(10, 'Accelerometer dynamic 0x0E01', '0x0E01', '0E01'),
(10, 'Accelerometer dynamic 0x0E02', '0x0E02', '0E02');

-- Alarms, as the handheld's schema (DeviceDataAccess.CreateExportObjects) names them;
-- tbl_mast_referencevalues holds the reference value of a relative alarm (refval_id).
CREATE TABLE tbl_mast_alarmheader (
    ah_id serial PRIMARY KEY,
    ah_name varchar(50) NOT NULL,
    trigger_on smallint NOT NULL,
    soft_id varchar(6) NOT NULL);
CREATE TABLE tbl_mast_absolutealarm (
    det_id serial PRIMARY KEY,
    ah_id integer NOT NULL,
    level_id integer NOT NULL,
    th_value float NOT NULL,
    valid_on smallint NOT NULL);
CREATE TABLE tbl_mast_relativealarm (
    det_id serial PRIMARY KEY,
    ah_id integer NOT NULL,
    is_refvalue smallint NOT NULL,
    refval_id integer);
CREATE TABLE tbl_mast_relativelevels (
    rl_id serial PRIMARY KEY,
    det_id integer NOT NULL,
    rl_type smallint NOT NULL,
    warning_value float,
    danger_value float);
CREATE TABLE tbl_mast_safealarm (
    det_id serial PRIMARY KEY,
    ah_id integer NOT NULL,
    lower_limit float NOT NULL,
    upper_limit float NOT NULL,
    has_lowlimit smallint NOT NULL,
    has_uplimit smallint NOT NULL);
CREATE TABLE tbl_mast_relative_values (
    rv_id serial PRIMARY KEY,
    node_id integer NOT NULL,
    latest_value float NOT NULL,
    ah_id integer NOT NULL);
CREATE TABLE tbl_mast_referencevalues (
    refval_id serial PRIMARY KEY,
    ref_value float NOT NULL);
CREATE TABLE tbl_mast_alarminnode (
    an_id serial PRIMARY KEY,
    ah_id integer NOT NULL,
    node_id integer NOT NULL);

-- Static trending settings: SysConfigTypes StaticTrending_Defaults (1), MainGraph (2),
-- OverlayOne..Three (3..5); keys as SysConfigBusinessLogic.StaticTrending* name them. All
-- readings are shown, with alarms and events.
INSERT INTO tbl_mast_sysconfig (cfg_type, cfg_key, cfg_value) VALUES
    (1, 1, 'White'), (1, 2, '1'), (1, 6, '1'), (1, 7, '1'), (1, 8, '1'), (1, 9, '1'), (1, 10, '0'),
    (2, 1, 'Purple'), (2, 2, 'Orange'), (2, 3, 'Blue'), (2, 4, 'Red'), (2, 5, 'Orange'), (2, 6, 'Purple'), (2, 7, 'Brown'),
    (2, 8, 'Blue'), (2, 9, 'Green'), (2, 10, 'Orange'), (2, 11, 'Purple'), (2, 12, 'Red'), (2, 13, 'Blue'),
    (2, 14, 'Red'), (2, 15, 'Green'), (2, 16, 'Blue'), (2, 17, '1'), (2, 18, '1'),
    (3, 1, 'DarkCyan'), (3, 2, 'DarkRed'), (3, 3, 'DarkOrange'), (3, 4, 'DarkViolet'), (3, 5, 'DarkCyan'), (3, 6, 'DarkRed'), (3, 7, 'DarkOrange'), (3, 8, 'DarkViolet'), (3, 9, 'SaddleBrown'),
    (4, 1, 'Teal'), (4, 2, 'Maroon'), (4, 3, 'Goldenrod'), (4, 4, 'Indigo'), (4, 5, 'Teal'), (4, 6, 'Maroon'), (4, 7, 'Goldenrod'), (4, 8, 'Indigo'), (4, 9, 'Sienna'),
    (5, 1, 'SteelBlue'), (5, 2, 'Crimson'), (5, 3, 'Olive'), (5, 4, 'MediumOrchid'), (5, 5, 'SteelBlue'), (5, 6, 'Crimson'), (5, 7, 'Olive'), (5, 8, 'MediumOrchid'), (5, 9, 'Peru');

-- Cursors saved on a reading's waveform and comments saved on the peaks of its spectrum.
CREATE TABLE tbl_trans_cursorpositions (
    cursor_id serial PRIMARY KEY,
    node_id integer NOT NULL,
    mes_id integer NOT NULL,
    cursor_type smallint NOT NULL,
    cursor_time float,
    cursor_comment varchar(255));
CREATE TABLE tbl_trans_peakcomments (
    comment_id serial PRIMARY KEY,
    wave_id integer NOT NULL,
    special_fft smallint NOT NULL,
    peak_x float NOT NULL,
    peak_y float NOT NULL,
    comment_x float NOT NULL,
    comment_y float NOT NULL,
    comment_text varchar(255));

-- Default settings: the FFT points and window functions they offer (wt_code is the
-- WindowFuntionType setting, numbered as FrequencyDomainPanel.WindowTypes).
CREATE TABLE tbl_mast_fftpoints (
    point_id serial PRIMARY KEY,
    point_number integer NOT NULL,
    point_lines integer NOT NULL);

CREATE TABLE tbl_mast_windowtypes (
    wt_id serial PRIMARY KEY,
    wt_code integer NOT NULL,
    wt_name varchar(30) NOT NULL);

INSERT INTO tbl_mast_fftpoints (point_number, point_lines) VALUES
    (256, 100), (512, 200), (1024, 400), (2048, 800), (4096, 1600), (8192, 3200), (16384, 6400);
INSERT INTO tbl_mast_windowtypes (wt_code, wt_name) VALUES
    (0, 'Rectangular'), (1, 'Hanning'), (2, 'Hamming'), (3, 'Blackman'), (4, 'Flat top');
-- Node images to pick the database and navigation pin icons from (ImageTypes.NodeImage; blank
-- placeholders, as the program's other images).
INSERT INTO tbl_mast_sysimages (img_type, img_data) VALUES
    (0, decode('iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAEklEQVR4nGNgGAWjYBSMAggAAAQQAAFVN1rQAAAAAElFTkSuQmCC', 'base64')), (0, decode('iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAEklEQVR4nGNgGAWjYBSMAggAAAQQAAFVN1rQAAAAAElFTkSuQmCC', 'base64'));
