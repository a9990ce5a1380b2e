-- The hospital database behind the OP consultation page. Safe to load again: it keeps what is there.
SET client_min_messages = warning;

-- The vitals each doctor marked for the right panel (OPN_TEMPRATURE, OPN_PULSE, ..., as the page names them).
CREATE TABLE IF NOT EXISTS doctor_vitals_config (
    dvc_docode    varchar(20) NOT NULL,
    dvc_vitalname varchar(30) NOT NULL,
    PRIMARY KEY (dvc_docode, dvc_vitalname)
);

-- The recorded vitals, one column a vital; 0 is "not taken".
CREATE TABLE IF NOT EXISTS op_vitals (
    pt_no       varchar(20) NOT NULL,
    ent_date    timestamp   NOT NULL,
    temperature numeric NOT NULL DEFAULT 0,
    pulse       numeric NOT NULL DEFAULT 0,
    respiration numeric NOT NULL DEFAULT 0,
    sbp         numeric NOT NULL DEFAULT 0,
    dbp         numeric NOT NULL DEFAULT 0,
    weight      numeric NOT NULL DEFAULT 0,
    height      numeric NOT NULL DEFAULT 0,
    bmi         numeric NOT NULL DEFAULT 0,
    hr          numeric NOT NULL DEFAULT 0,
    headc       numeric NOT NULL DEFAULT 0,
    birthweight numeric NOT NULL DEFAULT 0,
    waistc      numeric NOT NULL DEFAULT 0,
    hipc        numeric NOT NULL DEFAULT 0,
    midarmc     numeric NOT NULL DEFAULT 0,
    headneckc   numeric NOT NULL DEFAULT 0,
    spo2        numeric NOT NULL DEFAULT 0,
    crt         numeric NOT NULL DEFAULT 0,
    bglevel     numeric NOT NULL DEFAULT 0,
    painscore   numeric NOT NULL DEFAULT 0,
    ews         numeric NOT NULL DEFAULT 0,
    PRIMARY KEY (pt_no, ent_date)
);

-- The panic limits, one row; 0 is "no limit".
CREATE TABLE IF NOT EXISTS vital_panic_limits (
    id                    int PRIMARY KEY DEFAULT 1 CHECK (id = 1),
    temp_panic_min        numeric NOT NULL DEFAULT 0,
    temp_panic_max        numeric NOT NULL DEFAULT 0,
    pulse_panic_min       numeric NOT NULL DEFAULT 0,
    pulse_panic_max       numeric NOT NULL DEFAULT 0,
    resp_panic_min        numeric NOT NULL DEFAULT 0,
    resp_panic_max        numeric NOT NULL DEFAULT 0,
    sbp_panic_min         numeric NOT NULL DEFAULT 0,
    sbp_panic_max         numeric NOT NULL DEFAULT 0,
    dbp_panic_min         numeric NOT NULL DEFAULT 0,
    dbp_panic_max         numeric NOT NULL DEFAULT 0,
    weight_panic_min      numeric NOT NULL DEFAULT 0,
    weight_panic_max      numeric NOT NULL DEFAULT 0,
    height_panic_min      numeric NOT NULL DEFAULT 0,
    height_panic_max      numeric NOT NULL DEFAULT 0,
    hr_panic_min          numeric NOT NULL DEFAULT 0,
    hr_panic_max          numeric NOT NULL DEFAULT 0,
    headc_panic_min       numeric NOT NULL DEFAULT 0,
    headc_panic_max       numeric NOT NULL DEFAULT 0,
    birthweight_panic_min numeric NOT NULL DEFAULT 0,
    birthweight_panic_max numeric NOT NULL DEFAULT 0,
    waistc_panic_min      numeric NOT NULL DEFAULT 0,
    waistc_panic_max      numeric NOT NULL DEFAULT 0,
    hipc_panic_min        numeric NOT NULL DEFAULT 0,
    hipc_panic_max        numeric NOT NULL DEFAULT 0,
    midarm_panic_min      numeric NOT NULL DEFAULT 0,
    midarm_panic_max      numeric NOT NULL DEFAULT 0,
    headneckc_panic_min   numeric NOT NULL DEFAULT 0,
    headneckc_panic_max   numeric NOT NULL DEFAULT 0,
    spo2_panic_min        numeric NOT NULL DEFAULT 0,
    spo2_panic_max        numeric NOT NULL DEFAULT 0,
    crt_panic_min         numeric NOT NULL DEFAULT 0,
    crt_panic_max         numeric NOT NULL DEFAULT 0,
    bloodglucose_panic_min numeric NOT NULL DEFAULT 0,
    bloodglucose_panic_max numeric NOT NULL DEFAULT 0,
    painscore_panic_min   numeric NOT NULL DEFAULT 0,
    painscore_panic_max   numeric NOT NULL DEFAULT 0,
    vnn_ewspanic_min      numeric NOT NULL DEFAULT 0,
    vnn_ewspanic_max      numeric NOT NULL DEFAULT 0
);
INSERT INTO vital_panic_limits DEFAULT VALUES ON CONFLICT DO NOTHING;

-- The hospital settings, one row; the default unit of temperature is 'F' or 'C'.
CREATE TABLE IF NOT EXISTS hospital_settings (
    id                   int PRIMARY KEY DEFAULT 1 CHECK (id = 1),
    default_unit_of_temp char(1) NOT NULL DEFAULT 'F' CHECK (default_unit_of_temp IN ('F', 'C'))
);
INSERT INTO hospital_settings DEFAULT VALUES ON CONFLICT DO NOTHING;
