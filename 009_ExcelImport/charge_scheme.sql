-- Table charge_scheme, into which ExcelImport writes the tariff rows (columns: the Templates' EnName).
CREATE TABLE IF NOT EXISTS charge_scheme (
    id INT AUTO_INCREMENT PRIMARY KEY,
    communication_company_id INT NOT NULL,
    call_direction VARCHAR(20) NOT NULL,
    call_type VARCHAR(50) NOT NULL,
    head_code INT NOT NULL,
    add_city VARCHAR(10) NOT NULL,
    remark VARCHAR(200) NOT NULL,
    target_num VARCHAR(50) NOT NULL,
    start_length INT NOT NULL,
    start_interval INT NOT NULL,
    start_rate DECIMAL(10, 4) NOT NULL,
    metering_interval INT NOT NULL,
    metering_rate DECIMAL(10, 4) NOT NULL
) DEFAULT CHARSET = utf8mb4;
